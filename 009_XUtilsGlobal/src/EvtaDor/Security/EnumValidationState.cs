/*
 * Validation outcomes, each given a display label through the XUtils Description attribute.
 * Client-side errors (internet, server, data, others) come first, then errors the server reports
 * about incoming and outgoing data. DataOK has no attribute, so Enum01.EnumToStrings and
 * EnumComboToFromBox.To leave it out of their lists, and Enum01.EnumToString returns null for it.
 */
using XUtils.Controls;

namespace EvtaDor.Security
{
    public enum EnumValidationState
    {
        [Description(Name = "...")]
        None,
        [Description(Name = "Error(Internet1)")]
        ErrValWWW,
        [Description(Name = "Error(Internet2)")]
        ErrValWeb,
        [Description(Name = "Error(Server)")]
        ErrValSer,
        [Description(Name = "Error(Data)")]
        ErrValContent,
        [Description(Name = "Error(Others)")]
        ErrValOther,
        [Description(Name = "Server(Heslo)")]
        ErrSrvInPsw,
        [Description(Name = "Server(Akce)")]
        ErrSrvAction,
        [Description(Name = "Server(InPodpis)")]
        ErrSrvXmlInSign,
        [Description(Name = "Server(InObsah)")]
        ErrSrvXmlInContent,
        [Description(Name = "Server(InStatus)")]
        ErrSrvXmlInState,
        [Description(Name = "Server(InAplikaceTyp)")]
        ErrSrvXmlInAppType,
        [Description(Name = "Server(InAplikaceVer)")]
        ErrSrvXmlInAppVer,
        [Description(Name = "Server(JinaChyba)")]
        ErrSrvOther,
        [Description(Name = "Server(OutPodpis)")]
        ErrSrvXmlOutSign,
        [Description(Name = "Server(OutObsah)")]
        ErrSrvXmlOutContent,
        [Description(Name = "Server(OutStatus)")]
        ErrSrvXmlOutData,
        DataOK,
    }
}
