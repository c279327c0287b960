/*
 * Intermediate non-generic layer between the date-time value base and the typed date-stamped
 * primitive items.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDateTimeValueBase
    /// </summary>
    public class ItemDatePrimitiveBase : ItemDateTimeValueBase
    {
        public ItemDatePrimitiveBase() : base()
        {
        }

    }
}
