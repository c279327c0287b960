/*
 * A concrete named item holding a string.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type string
    /// </summary>
    public class ItemNamePrimitiveString : ItemNamePrimitiveBase<string>
    {
        public ItemNamePrimitiveString() : base()
        {
        }

        /// <summary>
        /// Sets the value directly, because with T as string, base(value) would bind to the name
        /// constructor.
        /// </summary>
        public ItemNamePrimitiveString(string value) : base()
        {
            this.value = value;
        }

        public ItemNamePrimitiveString(string value, string name) : base(value, name)
        {
        }
    }
}
