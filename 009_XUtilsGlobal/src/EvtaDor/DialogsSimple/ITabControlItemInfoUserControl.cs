/*
 * Contract for a tab item control: it receives a list of objects, then exposes separate calls to
 * set and get its values.
 */
using System.Collections.Generic;
using XUtils.Enums;
using EvtaDor.Infos;

namespace EvtaDor.DialogsSimple
{
    public interface ITabControlItemInfoUserControl
    {

        void ClassesToDlg(List<object> objs);
        void SetValues();
        void GetValues();

    }
}
