/*
 * Names the two byte orders, big-endian and little-endian.
 */
namespace EvtaDor.Attributes
{
    public enum EnumEndian
    {
        Big,
        Little,
    }
}
