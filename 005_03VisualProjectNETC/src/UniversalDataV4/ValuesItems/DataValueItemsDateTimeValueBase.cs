/*
 * Sits between the typed item collections and DataValueItemsAnyValueBase. It adds the ItmsDtmPrm
 * flag to whatever element type code a subclass passes and declares virtual members that
 * collections can override. Its own defaults are empty: Size is 0, AddValue ignores its argument,
 * and ValuesListBase is null. ValuesBase is a plain auto-property whose XML attributes map each
 * element name to a concrete item type.
 */
namespace UniversalDataV4.ValuesItems
{
    using Constants;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Values;
    using Exceptions;

    /// <summary>
	/// ЭТО закрытый элемент.<para/> 
	/// Сделан на случай если понадбится умность.<para/> 
	/// Сейчас это просто разделение общей части от дополнетельной.<para/>  
	/// Базовый класс, DataValueItemsDateTimeValueBase&lt;ItemDateTimeValueBase&gt;.<para/> 
	/// </summary>
    public class DataValueItemsDateTimeValueBase :
        DataValueItemsAnyValueBase
    {
        #region Инициализация.
        #region Конструкторы.
        /// <summary>
        /// Combines the flag with the element code by bitwise OR. For a Bool collection the code
        /// passed up is ItmsDtmPrm | Bol, so the stored code carries both values.
        /// </summary>
        public DataValueItemsDateTimeValueBase(ConstantTypes.EnumDataValueType valueType) : base(ConstantTypes.EnumDataValueType.ItmsDtmPrm | valueType)
        {
        }

        public DataValueItemsDateTimeValueBase(ConstantTypes.EnumDataValueType valueType, string name) :
            base(ConstantTypes.EnumDataValueType.ItmsDtmPrm | valueType, name)
        {
        }

        #endregion
        #endregion

        #region Выполнение операций.
        #region Закрытый функционал.
        public virtual int Size { get { return 0; } }
        #endregion

        public virtual void AddValue(ItemDateTimeValueBase dateTimeAndValueBase)
        {
        }

        /// <summary>
        /// When XmlSerializer writes or reads the Values element, each child element name
        /// (IPrmBool, IPrmInt32 and so on) selects which ItemDateTimeValueBase subtype is used. A
        /// new item type needs its own XmlArrayItem line here to round-trip.
        /// </summary>
        [XmlArray("Values")]
        [XmlArrayItem("IPrmBool", typeof(ItemDateTimePrimitiveBool))]
        [XmlArrayItem("IPrmByte", typeof(ItemDateTimePrimitiveByte))]
        [XmlArrayItem("IPrmInt32", typeof(ItemDateTimePrimitiveInt32))]
        [XmlArrayItem("IPrmInt64", typeof(ItemDateTimePrimitiveInt64))]
        [XmlArrayItem("IPrmDouble", typeof(ItemDateTimePrimitiveDouble))]
        [XmlArrayItem("IPrmStr", typeof(ItemDateTimePrimitiveString))]
        [XmlArrayItem("IPrmInt8", typeof(ItemDateTimePrimitiveInt8))]
        [XmlArrayItem("IPrmInt16", typeof(ItemDateTimePrimitiveInt16))]
        [XmlArrayItem("IPrmUInt16", typeof(ItemDateTimePrimitiveUInt16))]
        [XmlArrayItem("IPrmUInt32", typeof(ItemDateTimePrimitiveUInt32))]
        [XmlArrayItem("IPrmUInt64", typeof(ItemDateTimePrimitiveUInt64))]
        [XmlArrayItem("IPrmSingle", typeof(ItemDateTimePrimitiveSingle))]
        public virtual ItemDateTimeValueBase[] ValuesBase { get; set; }
        [XmlIgnore]
        public virtual List<ItemDateTimeValueBase> ValuesListBase { get { return null; } }
        #endregion
    }
}
