/*
 * Holds a version number made of four bytes, each 0 to 255, kept in protected fields. The parts
 * are exposed three ways: typed properties that mark the value changed, string properties bound to
 * the XML attributes M, N, B and R, and conversion entries under those same four keys. ToString
 * joins the four parts with dots.
 */
using UniversalDataV3.Constants;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;
using UniversalDataV3.Convert;
using UniversalDataV3.Values;
using System.Xml.Serialization;

namespace UniversalDataV3.ValuesOthers
{
    /// <summary>Зачение. Версия: "Major.Minor.Bild.Revision"</summary>
    /// <remarks>08.07.2016 19:35:17</remarks>
    /// <remarks>17.02.2017 12:27:27</remarks>
    /// <remarks>31.03.2017 20:57:00</remarks>
    /// <remarks>07.04.2017 22:53:25</remarks>
    /// <remarks>08.11.2020 16:41:08</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueVersion : DataValueExtBase
    {
        /// <summary>
        /// All four parts start at 0, so a new instance reads as 0.0.0.0.
        /// </summary>
        protected byte major = 0, minor = 0, build = 0, revision = 0;  

        public DataValueVersion() : base(EnumDataValueType.Version)
        {
        }

        public DataValueVersion(string name) : base(EnumDataValueType.Version, name)
        {        
        }

        /// <summary>
        /// Needs no range check, because byte parameters already fit 0 to 255.
        /// </summary>
        public DataValueVersion(string name, byte major, byte minor, byte build, byte revision) : base(EnumDataValueType.Version, name)
        {
            this.major = major;
            this.minor = minor;
            this.build = build;
            this.revision = revision;
        }

        /// <summary>
        /// Copies all four parts after base(source); Clone relies on this.
        /// </summary>
        public DataValueVersion(DataValueVersion source) : base(source)
        {
            this.major = source.major;
            this.minor = source.minor;
            this.build = source.build;
            this.revision = source.revision;

        }

        /// <remarks>08.11.2020 15:33:53</remarks>
        protected override void InitExt()
        {
            // The keys M, N, B and R are the strings that the XML properties and ToString pass to
            // ValueToString and ValueFromString. The setter lambdas write the fields directly and
            // need a boxed byte; anything else makes the cast throw InvalidCastException.
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "M", type = typeof(byte), delegateGetValue = () => {return major;}, delegateSetValue = (valueObj) => {major = (byte)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "N", type = typeof(byte), delegateGetValue = () => {return minor;}, delegateSetValue = (valueObj) => {minor = (byte)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "B", type = typeof(byte), delegateGetValue = () => {return build;}, delegateSetValue = (valueObj) => {build = (byte)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "R", type = typeof(byte), delegateGetValue = () => {return revision;}, delegateSetValue = (valueObj) => {revision = (byte)valueObj;}},
            };
        }

        [XmlIgnore]
        public byte Major { get { return major; } set { major = value; change = true; } }
        [XmlIgnore]
        public byte Minor { get { return minor; } set { minor = value; change = true; } }
        [XmlIgnore]
        public byte Build { get { return build; } set { build = value; change = true; } }
        [XmlIgnore]
        public byte Revision { get { return revision; } set { revision = value; change = true; } }

        /// <summary>
        /// Written in XmlSmall format but read in Default format. Unlike Major, this setter does
        /// not set change; the same holds for the N, B and R properties below.
        /// </summary>
        [XmlAttribute("M")]
        public string MajorXml { get { ValueToString("M", out string str, DataConvert.EnumStringFormat.XmlSmall); return str; } set { ValueFromString("M", value, DataConvert.EnumStringFormat.Default); } }
        [XmlAttribute("N")]
        public string MinorXml { get { ValueToString("N", out string str, DataConvert.EnumStringFormat.XmlSmall); return str; } set { ValueFromString("N", value, DataConvert.EnumStringFormat.Default); } }
        [XmlAttribute("B")]
        public string BuildXml { get { ValueToString("B", out string str, DataConvert.EnumStringFormat.XmlSmall); return str; } set { ValueFromString("B", value, DataConvert.EnumStringFormat.Default); } }
        [XmlAttribute("R")]
        public string RevXml { get { ValueToString("R", out string str, DataConvert.EnumStringFormat.XmlSmall); return str; } set { ValueFromString("R", value, DataConvert.EnumStringFormat.Default); } }

        public override string ToString()
        {
            // Builds the output in the inherited sb between ToStringStart and ToStringEnd, and
            // returns sb as it stands after ToStringEnd.
            ToStringStart();
            ValueToString("M", out string strMaj, DataConvert.EnumStringFormat.Info);
            ValueToString("N", out string strMin, DataConvert.EnumStringFormat.Info);
            ValueToString("B", out string strBld, DataConvert.EnumStringFormat.Info);
            ValueToString("R", out string strRev, DataConvert.EnumStringFormat.Info);
            sb.Append("Value = ").Append(strMaj).Append(".").Append(strMin).Append(".").Append(strBld).Append(".").Append(strRev).Append(", ");
            ToStringEnd();
            return sb.ToString();
        }  

        public override DataValueExtBase Clone()
        {
            // Relies on the copy constructor to copy all four parts.
            return new DataValueVersion(this);
        }
    }
}
