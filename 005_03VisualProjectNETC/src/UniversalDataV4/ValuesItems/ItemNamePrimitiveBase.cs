/*
 * Non-generic layer between the named value base and the typed named primitives, forwarding an
 * optional name.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNameValueBase
    /// </summary>
    public class ItemNamePrimitiveBase : ItemNameValueBase
    {
        public ItemNamePrimitiveBase() : base()
        {
        }

        public ItemNamePrimitiveBase(string name) : base(name)
        {
        }

    }
}
