/*
 * Contract for a titled source of key and value pairs, read one at a time through ref parameters
 * and reported by item state.
 */
using System.Windows.Controls;

namespace EvtaDor.Infos
{
    public enum EnumItemState { None, Valid, InValid, NoMore, }

    public interface IInfoItems
    {
        string Header { get; set; }
        InfoItemsConst.EnumShowType ShowType { get; set; }

        EnumItemState NextInfoItem(ref string key, ref string value, bool first = false);
    }
}
