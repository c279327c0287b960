/*
 * Base for timestamped-item containers that deals with items only as ItemDateTimeValueBase, so
 * callers can handle any element type without knowing T. It sets the ItemsDateTimePrimitive flag
 * on the value type and supplies virtual defaults: Size is 0, AddValue leaves the object unchanged
 * and ValuesListBase returns null.
 */
using System.Collections.Generic;
using UniversalDataV3.Constants;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;
using UniversalDataV3.Convert;
using UniversalDataV3.DataBinaryDeepCode;
using UniversalDataV3.DataBinaryDeepCode.Interfaces;
using UniversalDataV3.Deep;
using UniversalDataV3.Exceptions;
using UniversalDataV3.Values;
using System.Xml.Serialization;

namespace UniversalDataV3.ValuesItems
{
    /// <remarks>05.04.2020 16:08:31</remarks>
    /// <remarks>07.11.2020 23:30:40</remarks>
    /// <remarks>29.12.2020 22:15:59</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimeValueBase : DataValueItemsAnyValueBase
    {
        /// <summary>
        /// The flag is OR-ed in here, so whatever element type a subclass passes ends up combined
        /// with ItemsDateTimePrimitive.
        /// </summary>
        public DataValueItemsDateTimeValueBase(EnumDataValueType valueType) : base(EnumDataValueType.ItemsDateTimePrimitive | valueType)
        { }

        public DataValueItemsDateTimeValueBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.ItemsDateTimePrimitive | valueType, name)
        { }

        /// <summary> Размер в байтах</summary>
        /// <remarks>28.08.2019 15:45:14</remarks>
        public virtual int Size { get { return 0; } }

        /// <remarks>28.08.2019 15:30:23</remarks>
        public virtual void AddValue(ItemDateTimeValueBase dateTimeAndValueBase)
        {

        }
        
        /// <summary>
        /// XmlSerializer needs every concrete item type listed before it can write and read a
        /// polymorphic array. Items are written under a Values element, and each item's element
        /// name, such as IPrmBool or IPrmStr, tells the reader which of the twelve listed classes
        /// to create.
        /// </summary>
        [XmlArray("Values"), XmlArrayItem("IPrmBool", typeof(ItemDateTimePrimitiveBool)), XmlArrayItem("IPrmByte", typeof(ItemDateTimePrimitiveByte)), XmlArrayItem("IPrmInt32", typeof(ItemDateTimePrimitiveInt32)), XmlArrayItem("IPrmInt64", typeof(ItemDateTimePrimitiveInt64)), XmlArrayItem("IPrmDouble", typeof(ItemDateTimePrimitiveDouble)), XmlArrayItem("IPrmStr", typeof(ItemDateTimePrimitiveString))]
        [XmlArrayItem("IPrmInt8", typeof(ItemDateTimePrimitiveInt8)), XmlArrayItem("IPrmInt16", typeof(ItemDateTimePrimitiveInt16)), XmlArrayItem("IPrmUInt16", typeof(ItemDateTimePrimitiveUInt16)), XmlArrayItem("IPrmUInt32", typeof(ItemDateTimePrimitiveUInt32)), XmlArrayItem("IPrmUInt64", typeof(ItemDateTimePrimitiveUInt64)), XmlArrayItem("IPrmSingle", typeof(ItemDateTimePrimitiveSingle))]
        public virtual ItemDateTimeValueBase[] ValuesBase { get; set; }

        /// <summary>
        /// Kept out of XML; at this level it returns null rather than a list.
        /// </summary>
        [XmlIgnore]
        public virtual List<ItemDateTimeValueBase> ValuesListBase { get { return null; } }
    }
}
