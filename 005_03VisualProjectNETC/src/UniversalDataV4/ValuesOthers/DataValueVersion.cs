/*
 * Stores a four-part version number as separate bytes and publishes each part under a one-letter
 * key: M for major, N for minor, B for build and R for revision. InitExt binds those keys to the
 * fields, and the XML attribute properties and ToString reach the values through ValueToString or
 * ValueFromString with the same keys. A renamed key therefore has to change in both places. The
 * typed properties set change, Clone goes through the copy constructor, and ToString builds its
 * text between the base's ToStringStart and ToStringEnd calls.
 */
namespace UniversalDataV4.ValuesOthers
{
    using Constants;
    using Convert;
    using Exceptions;
    using System;
    using System.Windows;
    using Values;
    using System.Xml.Serialization;

    public class DataValueVersion : DataValueExtBase
    {
        protected byte major = 0;
        protected byte minor = 0;
        protected byte build = 0;
        protected byte revision = 0;

        #region Инициализация.

        #region Конструкторы.
        public DataValueVersion() : base(ConstantTypes.EnumDataValueType.Version)
        {
        }

        public DataValueVersion(string name) : base(ConstantTypes.EnumDataValueType.Version, name)
        {
        }

        public DataValueVersion(string name, byte major, byte minor, byte build, byte revision) : base(ConstantTypes.EnumDataValueType.Version, name)
		{
            this.major = major;
            this.minor = minor;
            this.build = build;
            this.revision = revision;
		}

		/// <summary>
		/// Copies all four parts from the source after the base copy constructor has run.
		/// </summary>
		public DataValueVersion(DataValueVersion source) : base(source)
		{
            major = source.major;
            minor = source.minor;
            build = source.build;
            revision = source.revision;
		}
		#endregion

		protected override void InitExt()
		{
			// The setters unbox directly to byte, so a part passed as a boxed int, such as 3,
			// throws InvalidCastException.
			converInfos = new ConvertInfo[]
			{
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "M", type = typeof(byte),
					delegateGetValue = () => { return this.major; },
					delegateSetValue = (object valueObj) => { major=(byte)valueObj; }
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "N", type = typeof(byte),
					delegateGetValue = () => { return this.minor; },
					delegateSetValue = (object valueObj) => { minor=(byte)valueObj; }
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "B", type = typeof(byte),
					delegateGetValue = () => { return this.build; },
					delegateSetValue = (object valueObj) => { build=(byte)valueObj; }
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "R", type = typeof(byte),
					delegateGetValue = () => { return this.revision; },
					delegateSetValue = (object valueObj) => { revision=(byte)valueObj; }
				}
			};
		}
		
		#endregion
		
		#region Выполнение операций.
		#region Допонительные функции.
        /// <summary>
        /// Each typed setter writes its field and sets change.
        /// </summary>
        [XmlIgnore]
        public byte Major { get => major; set { major = value; change = true; } }
        [XmlIgnore]
        public byte Minor { get => minor; set { minor = value; change = true; } }
        [XmlIgnore]
        public byte Build { get => build; set { build = value; change = true; } }
        [XmlIgnore]
        public byte Revision { get => revision; set { revision = value; change = true; } }

        #endregion

        #region  XML выгрузка
        // XML пробразователи
        [XmlAttribute("M")]
        public string MajorXml { get { string valueStr = null; ValueToString("M", out valueStr, DataConvert.EnumStringFormat.XmlSmall); return valueStr; } set { ValueFromString("M", value, DataConvert.EnumStringFormat.Default); } }

        /// <summary>
        /// Each of these string properties reads its part through ValueToString under its
        /// one-letter key and writes it back through ValueFromString. Together with MajorXml they
        /// give the four attributes M, N, B and R.
        /// </summary>
        [XmlAttribute("N")]
        public string MinorXml { get { string valueStr = null; ValueToString("N", out valueStr, DataConvert.EnumStringFormat.XmlSmall); return valueStr; } set { ValueFromString("N", value, DataConvert.EnumStringFormat.Default); } }

        [XmlAttribute("B")]
        public string BuildXml { get { string valueStr = null; ValueToString("B", out valueStr, DataConvert.EnumStringFormat.XmlSmall); return valueStr; } set { ValueFromString("B", value, DataConvert.EnumStringFormat.Default); } }

        [XmlAttribute("R")]
        public string RevXml { get { string valueStr = null; ValueToString("R", out valueStr, DataConvert.EnumStringFormat.XmlSmall); return valueStr; } set { ValueFromString("R", value, DataConvert.EnumStringFormat.Default); } }
        #endregion

        /// <summary>
        /// Appends to the shared sb between the ToStringStart and ToStringEnd calls. The four parts
        /// are formatted with the Info format and added in the order M, N, B, R.
        /// </summary>
        public override string ToString()
		{
			ToStringStart();
			
			string M = null, N = null, B = null, R = null;

			// Вывод значений
			ValueToString("M", out M, DataConvert.EnumStringFormat.Info);
			ValueToString("N", out N, DataConvert.EnumStringFormat.Info);
			ValueToString("B", out B, DataConvert.EnumStringFormat.Info);
			ValueToString("R", out R, DataConvert.EnumStringFormat.Info);

			sb.Append("Value = ").Append(M).Append(".").Append(N).Append(".").Append(B).Append(".").Append(R).Append(", ");
			ToStringEnd();
					
			return sb.ToString();
		}

        /// <summary>
        /// Returns a new object built by the copy constructor, so the four byte parts are copied by
        /// value.
        /// </summary>
        public override DataValueExtBase Clone()
        {
            return new DataValueVersion(this);
        }
        #endregion
    }
}
