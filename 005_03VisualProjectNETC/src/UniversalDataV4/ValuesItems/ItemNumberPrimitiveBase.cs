/*
 * Non-generic layer between the numbered value base and the typed single-value numbered items.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberValueBase
    /// </summary>
    public class ItemNumberPrimitiveBase : ItemNumberValueBase
    {
        public ItemNumberPrimitiveBase() : base()
        {
        }

        public ItemNumberPrimitiveBase(long number) : base(number)
        {
        }

    }
}
