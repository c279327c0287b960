/*
 * Describes a device with three text fields and four 16-bit numbers, exchanged with the library
 * only through named conversion entries. Each entry uses its property's name as the key, so
 * conversion code refers to Manuf, Product, Model, ResX, ResY, SizeX and SizeY by those strings.
 * All seven properties are plain auto-properties marked XmlIgnore. None of them is written by
 * XmlSerializer, and none sets change when assigned.
 */
using UniversalDataV3.Constants;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;
using UniversalDataV3.Convert;
using UniversalDataV3.DataBinaryDeepCode;
using UniversalDataV3.DataBinaryDeepCode.Interfaces;
using UniversalDataV3.Deep;
using UniversalDataV3.Exceptions;
using UniversalDataV3.Values;
using System.Xml.Serialization;
using System.Windows;

namespace UniversalDataV3.ValuesOthers
{
    /// <remarks>06.06.2015 20:30:29</remarks>
    /// <remarks>07.04.2017 22:53:25</remarks>
    /// <remarks>08.11.2020 15:47:44</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueDeviceDesc : DataValueExtBase
    {        
        public DataValueDeviceDesc() : base(EnumDataValueType.DevDesc)
        {
        }

        public DataValueDeviceDesc(string name) : base(EnumDataValueType.DevDesc, name)
        { }

        #region Основные данные

        /// <summary>
        /// The text fields have no default and stay null until they are set.
        /// </summary>
        [XmlIgnore]
        public string Manuf { get; set; }  
        [XmlIgnore]
        public string Product { get; set; }
        [XmlIgnore]
        public string Model { get; set; }
        /// <summary>
        /// Each numeric field is a ushort, so it holds 0 to 65535.
        /// </summary>
        [XmlIgnore]
        public ushort ResX { get; set; }
        [XmlIgnore]
        public ushort ResY { get; set; }
        [XmlIgnore]
        public ushort SizeX { get; set; }
        [XmlIgnore]
        public ushort SizeY { get; set; }


        #endregion
        //---------------------------------------------------------------------------        

        /// <remarks>08.11.2020 15:33:32</remarks>
        protected override void InitExt()
        {

            // Builds seven entries, one per property, and each reads and writes this instance's
            // property through captured lambdas. The ushort setters unbox, so the object must be a
            // boxed ushort. A boxed int such as 1920 throws InvalidCastException even though the
            // number fits.
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "Manuf", type = typeof(string), delegateGetValue = () => {return Manuf;}, delegateSetValue = (valueObj) => {Manuf = (string)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "Product", type = typeof(string), delegateGetValue = () => {return Product;}, delegateSetValue = (valueObj) => {Product = (string)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "Model", type = typeof(string), delegateGetValue = () => {return Model;}, delegateSetValue = (valueObj) => {Model = (string)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "ResX", type = typeof(ushort), delegateGetValue = () => {return ResX;}, delegateSetValue = (valueObj) => {ResX = (ushort)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "ResY", type = typeof(ushort), delegateGetValue = () => {return ResY;}, delegateSetValue = (valueObj) => {ResY = (ushort)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "SizeX", type = typeof(ushort), delegateGetValue = () => {return SizeX;}, delegateSetValue = (valueObj) => {SizeX = (ushort)valueObj;}},
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "SizeY", type = typeof(ushort), delegateGetValue = () => {return SizeY;}, delegateSetValue = (valueObj) => {SizeY = (ushort)valueObj;}},
            };
        }
    }
}
