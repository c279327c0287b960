/*
 * A concrete named item holding a double; every constructor forwards the value and an optional
 * name unchanged to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type double
    /// </summary>
    public class ItemNamePrimitiveDouble : ItemNamePrimitiveBase<double>
    {
        public ItemNamePrimitiveDouble() : base()
        {
        }

        public ItemNamePrimitiveDouble(double value) : base(value)
        {
        }

        public ItemNamePrimitiveDouble(double value, string name) : base(value, name)
        {
        }
    }
}
