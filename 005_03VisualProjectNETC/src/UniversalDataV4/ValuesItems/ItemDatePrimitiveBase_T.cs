/*
 * A generic date-stamped item holding one value of type T, which XmlSerializer writes as the
 * attribute "Value", plus the inherited time set by the constructors.
 */
using System;
using System.Xml.Serialization;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase
    /// </summary>
    /// <typeparam name="T">Type</typeparam>
    public class ItemDatePrimitiveBase<T> : ItemDatePrimitiveBase
    {
        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute("Value")]
        public T value;

        public ItemDatePrimitiveBase() : base()
        {
        }

        /// <summary>
        /// Omitting the timestamp makes the item use the local clock at construction.
        /// </summary>
        public ItemDatePrimitiveBase(T value) : base()
        {
            this.value = value;
           this.time = DateTime.Now;

        }

        /// <summary>
        /// Stores the caller's DateTime as given, with no local or UTC conversion.
        /// </summary>
        public ItemDatePrimitiveBase(T value, DateTime dateTime) : base()
        {
            this.value = value;
            this.time = dateTime;
        }
    }

}
