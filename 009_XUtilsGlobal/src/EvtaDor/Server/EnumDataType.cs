/*
 * Tells whether server data is handled as text or as binary.
 */
using XUtils.Enums;

namespace EvtaDor.Server
{
    public enum EnumDataType
    { Text, Binary }
}
