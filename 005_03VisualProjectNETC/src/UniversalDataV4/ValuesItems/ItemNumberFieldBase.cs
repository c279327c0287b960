/*
 * Non-generic layer between the numbered value base and the typed array-valued items.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberValueBase
    /// </summary>
    public class ItemNumberFieldBase : ItemNumberValueBase
    {
        public ItemNumberFieldBase() : base()
        {
        }

        public ItemNumberFieldBase(long number) : base(number)
        {
        }
    }
}
