/*
 * XML-serializable message types with every field written as a string attribute. The base type
 * carries program, application, target and user identification. The authentication type adds a
 * message id, dates, application and user statuses, a signature and a text. The technical type
 * adds a free text. The typed DT, Enum and Valid companions are XmlIgnore, so only their string
 * forms travel and the typed values have to be filled separately. ForSignature joins the string
 * fields in a fixed order into one text.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace FrameworkClasses.Common
{
    [XmlRoot("SrvInfoBase")]
    public class SrvInfoBase
    {
        // Program
        [XmlAttribute("ProgName")]
        public string ProgName { get; set; }

        [XmlAttribute("ProgVer")]
        public string ProgVer { get; set; }

        [XmlAttribute("ProjName")]
        public string ProjName { get; set; }

        // Application group
        [XmlAttribute("AppName")]
        public string AppName { get; set; }

        [XmlAttribute("AppCode")]
        public string AppCode { get; set; }

        [XmlAttribute("AppLang")]
        public string AppLang { get; set; }

        [XmlAttribute("TargetArea")]
        public string TargetArea { get; set; }

        [XmlAttribute("TargetLoc")]
        public string TargetLoc { get; set; }

        [XmlAttribute("UserIdent")]
        public string UserIdent { get; set; }

        [XmlAttribute("UserPswd")]
        public string UserPswd { get; set; }

    }

    [XmlRoot("SrvAppUsrAuthent")]
    public class SrvAppUsrAuthent : SrvInfoBase
    {
        // User and Application 

        [XmlAttribute("MsgIdent")]
        public string MsgIdent { get; set; }

        [XmlAttribute("DateActual")]
        public string DateActual { get; set; }

        /// <summary>
        /// Excluded from XML: only DateActual is serialized, so this typed value is empty after
        /// deserializing until it is set from that string.
        /// </summary>
        [XmlIgnore]
        public DateTime DateActualDT { get; set; }

        [XmlAttribute("AppStatus")]
        public string AppStatus { get; set; }
        [XmlIgnore]
        public FrameworkConstants.EnumSrvAppStatus AppStatusEnum { get; set; }

        [XmlAttribute("AppDateEnd")]
        public string AppDateEnd { get; set; }

        [XmlIgnore]
        public DateTime AppDateEndDT { get; set; }

        /// <summary>
        /// Like the other DT, Enum and Valid companions, this is not serialized and carries no
        /// value over the wire.
        /// </summary>
        [XmlIgnore]
        public bool AppDateEndValid { get; set; }

        [XmlAttribute("UsrStatus")]
        public string UsrStatus { get; set; }
        [XmlIgnore]
        public FrameworkConstants.EnumSrvUsrStatus UsrStatusEnum { get; set; }

        [XmlAttribute("UsrDateEnd")]
        public string UsrDateEnd { get; set; }

        [XmlIgnore]
        public DateTime UsrDateEndDT { get; set; }

        [XmlIgnore]
        public bool UsrDateEndValid { get; set; }

        [XmlAttribute("UsrText")]
        public string UsrText { get; set; }

        [XmlAttribute("MsgSignature")]
        public string MsgSignature { get; set; }

        [XmlAttribute("MsgText")]
        public string MsgText { get; set; }

        /// <summary>
        /// Appends base fields, then message fields, with no separators; a null field appends
        /// nothing, so null and empty give the same text. E.g. ProgName "A", ProgVer "1" and all
        /// else null gives "A1". MsgSignature, MsgText and the ignored companions are left out, and
        /// any change of order changes the result.
        /// </summary>
        public string ForSignature()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ProgName).Append(ProgVer);
            sb.Append(ProjName);

            sb.Append(AppName).Append(AppCode).Append(AppLang);
            sb.Append(TargetArea).Append(TargetLoc).Append(UserIdent).Append(UserPswd);

            sb.Append(UsrText);
            sb.Append(MsgIdent);
            sb.Append(DateActual);
            sb.Append(AppStatus);
            sb.Append(AppDateEnd);
            sb.Append(UsrStatus);
            sb.Append(UsrDateEnd);

            return sb.ToString();

        }


    }


    [XmlRoot("SrvTechMsg")]
    public class SrvTechMsg : SrvInfoBase
    {
        // For Text

        [XmlIgnore]
        public string Text { get; set; }

        /// <summary>
        /// Text is HTML-encoded on write and decoded on read, on top of the XML serializer's own
        /// escaping; e.g. '&lt;' becomes '&amp;lt;' and then '&amp;amp;lt;' in the raw XML.
        /// </summary>
        [XmlAttribute("Text")]
        public string TextXml { get { return WebUtility.HtmlEncode(Text); } set { Text = WebUtility.HtmlDecode(value); } }

        /// <summary>
        /// Not serialized, so it exists only on the local object.
        /// </summary>
        [XmlIgnore]
        public string FileName { get; set; }

        /// <summary>
        /// Lists text, application and target fields, each followed by a newline and a space; the
        /// password is not included.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Text: ").Append(Text).Append("\n ");
            sb.Append("AppCode: ").Append(AppCode).Append("\n ");
            sb.Append("AppName: ").Append(AppName).Append("\n ");

            sb.Append("TargetArea: ").Append(TargetArea).Append("\n ");
            sb.Append("TargetLocation: ").Append(TargetLoc).Append("\n ");
            sb.Append("UserIdent: ").Append(UserIdent).Append("\n ");

            return sb.ToString();
        }

    }
}
