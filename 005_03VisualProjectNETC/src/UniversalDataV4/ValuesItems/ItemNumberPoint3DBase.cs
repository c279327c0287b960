/*
 * Non-generic layer between the numbered value base and the typed three-coordinate items.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberValueBase
    /// </summary>
    public class ItemNumberPoint3DBase : ItemNumberValueBase
    {
        public ItemNumberPoint3DBase() : base()
        {
        }

        public ItemNumberPoint3DBase(long number) : base(number)
        {
        }
    }
}
