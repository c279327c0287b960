/*
 * Stores device description fields, namely maker, product and model text plus two pairs of ushort
 * values. It exposes them through the name-keyed conversion table built in InitExt. Every property
 * is marked XmlIgnore and the class declares no XML attribute wrappers, so the fields are
 * reachable by key only through those ConvertInfo entries. The auto-properties do not set change
 * when written.
 */
namespace UniversalDataV4.ValuesOthers
{
    using Constants;
    using Convert;
    using Exceptions;
    using System.Windows;
    using Values;
    using System.Xml.Serialization;

    public class DataValueDeviceDesc : DataValueExtBase
    {
        #region Инициализация.

        #region Конструкторы.
        public DataValueDeviceDesc() : base(ConstantTypes.EnumDataValueType.DevDsc)
        {
        }

        public DataValueDeviceDesc(string name) : base(ConstantTypes.EnumDataValueType.DevDsc, name)
        {
        }

        #endregion

        /// <summary>
        /// Like the other six properties, this one is marked XmlIgnore, so XmlSerializer never
        /// writes these properties directly.
        /// </summary>
        [XmlIgnore]
        public string Manuf { get; set; }
        [XmlIgnore]
        public string Product { get; set; }
        [XmlIgnore]
        public string Model { get; set; }
        [XmlIgnore]
        public ushort ResX { get; set; }
        [XmlIgnore]
        public ushort ResY { get; set; }
        [XmlIgnore]
        public ushort SizeX { get; set; }
        [XmlIgnore]
        public ushort SizeY { get; set; }

        /// <summary>
        /// The keys match the property names (Manuf, Product, Model, ResX, ResY, SizeX, SizeY).
        /// Each entry records the CLR type next to getter and setter delegates bound to this
        /// instance.
        /// </summary>
        protected override void InitExt()
        {
            converInfos = new ConvertInfo[]
             {
                new ConvertInfo
                {
                    // The ushort setters below unbox exactly, so a value boxed as int, such as
                    // 1920, throws InvalidCastException; the object must already be a boxed
                    // ushort. The string setters accept null.
                    dataType = ConvertInfo.EnumValueType.Value, nameValue = "Manuf", type = typeof(string),
                    delegateGetValue = () => { return this.Manuf;},
                       delegateSetValue = (object valueObj) => { this.Manuf=(string)valueObj;}
                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value, nameValue = "Product", type = typeof(string),
                    delegateGetValue = () => {  return this.Product;},
                    delegateSetValue = (object valueObj) => { this.Product=(string)valueObj;}
                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value, nameValue = "Model", type = typeof(string),
                    delegateGetValue = () => {  return this.Model;},
                    delegateSetValue = (object valueObj) => { this.Model=(string)valueObj;}

                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value, nameValue = "ResX", type = typeof(ushort),
                    delegateGetValue = () => {  return this.ResX;},
                    delegateSetValue = (object valueObj) => { this.ResX=(ushort)valueObj;}

                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value, nameValue = "ResY", type = typeof(ushort),
                    delegateGetValue = () => {  return this.ResY;},
                    delegateSetValue = (object valueObj) => { this.ResY=(ushort)valueObj;}

                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value, nameValue = "SizeX", type = typeof(ushort),
                    delegateGetValue = () => {  return this.SizeX;},
                    delegateSetValue = (object valueObj) => { this.SizeX=(ushort)valueObj;}

                },
               new ConvertInfo()
               {
                   dataType = ConvertInfo.EnumValueType.Value, nameValue = "SizeY", type = typeof(ushort),
                   delegateGetValue = () => {  return this.SizeY;},
                   delegateSetValue = (object valueObj) => { this.SizeY=(ushort)valueObj;}

               }
             };
        }

        #endregion
    }
}
