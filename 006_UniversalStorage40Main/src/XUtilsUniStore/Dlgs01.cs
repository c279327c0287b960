/*
 * Shows a simple text-box dialog and, when the user confirms it, stores the entered text as the
 * note item in the basic info group of the given data value info. The dialog captions come either
 * from the caller's arguments or from fixed texts, depending on dlgToWhat. The edit box is
 * pre-filled only with non-blank text, and the dialog is sized against the owner window when one
 * is given.
 */
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using EvtaDor.DialogsSimple;
using System.Windows;

namespace XUtilsUniStore
{
    public class Dlgs01
    {
        public static void CommentToInfoItem(Window owner, Utils01.EnumToWhat toWhat, DataValueInfoHighBase dataValueInfoHighBase, EnumDlgToWhat dlgToWhat, string textEdit = null, string textTitle = null, string textInfo = null, string textButtonOK = null, string textButtonCancel = null)
        {
            var dlg = new DlgSimpleTextBox();

            // With None the caption arguments are passed through as they are, even when null.
            // CommentSaveData ignores them and uses fixed texts. Any other value leaves the
            // dialog's own captions.
            switch (dlgToWhat)
            {
                case EnumDlgToWhat.None:
                    dlg.TextTitle = textTitle;
                    dlg.TextInfo = textInfo;
                    dlg.TextButtonOK = textButtonOK;
                    dlg.TextButtonCancel = textButtonCancel;
                    break;
                case EnumDlgToWhat.CommentSaveData:
                    dlg.TextTitle = "Poznámka k ukládaným datům";
                    dlg.TextInfo = "Text poznámky k ukládaným datům ...";
                    dlg.TextButtonOK = "Ano tuto poznamku";
                    dlg.TextButtonCancel = "Nechci poznámkou";
                    break;
                default:
                    break;
            }

            // Null, empty or whitespace-only text is skipped, so the dialog keeps its own initial
            // edit text.
            if (!string.IsNullOrWhiteSpace(textEdit))
            {
                dlg.TextEdit = textEdit;
            }

            // Sizing only happens when there is an owner; without one the dialog keeps its default
            // size.
            if (owner != null)
            {
                Utils01.SetDialogSizeToOwner(owner, dlg, 80, 0, toWhat);
            }

            var result = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, so only an explicit true saves. Cancel or
            // closing the window leaves the data untouched. An existing note is overwritten, even
            // by empty text.
            if (result.HasValue && result.Value)
            {
                var infoGroup = dataValueInfoHighBase.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.Basic);
                infoGroup.Items.GetOrCreate<DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.BasicItems.Note).Value = dlg.TextEdit;
            }
        }


        public enum EnumDlgToWhat
        {
            None,
            CommentSaveData
        }
    }
}
