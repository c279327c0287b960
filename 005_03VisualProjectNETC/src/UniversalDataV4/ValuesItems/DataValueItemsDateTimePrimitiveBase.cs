namespace UniversalDataV4.ValuesItems
{
    using Constants;

    /// <summary>
	/// ЭТО закрытый элемент.<para/> 
	/// Сделан на случай если понадбится умность.<para/> 
	/// Сейчас это просто разделение общей части от дополнетельной.<para/>  
	/// Базовый класс, DataValueItemsDateTimeValueBase&lt;ItemDateTimePrimitiveBase&gt;.<para/> 
	/// </summary>
    public class DataValueItemsDateTimePrimitiveBase : DataValueItemsDateTimeValueBase
    {
        #region Инициализация.
        #region Конструкторы.

        /// <summary>
        /// The constructors only pass the type and name through. This class adds no fields or
        /// behaviour of its own.
        /// </summary>
        public DataValueItemsDateTimePrimitiveBase(ConstantTypes.EnumDataValueType valueType) :
            base(valueType)
        {
        }

        public DataValueItemsDateTimePrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name) :
            base(valueType, name)
        {
        }
        #endregion
        #endregion
    }
}
