/*
 * A concrete numbered item holding a long value.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type long
    /// </summary>
    public class ItemNumberPrimitiveInt64 : ItemNumberPrimitiveBase<long>
    {
        public ItemNumberPrimitiveInt64() : base()
        {
        }

        /// <summary>
        /// Sets the value directly, because with T as long, base(value) would bind to the base's
        /// long number constructor instead.
        /// </summary>
        public ItemNumberPrimitiveInt64(long value) : base()
        {
            this.value = value;
        }

        public ItemNumberPrimitiveInt64(long value, long number) : base(value, number)
        {
        }
    }
}
