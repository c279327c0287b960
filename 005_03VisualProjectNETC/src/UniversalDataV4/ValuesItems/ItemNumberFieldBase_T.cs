/*
 * Holds an array of T under the inherited Number. The array is hidden from XmlSerializer, and
 * InitExt adds no conversion entries, so this class gives the array no XML or text form.
 * ValueAsDouble reads single elements by index with a bounds check.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV4.Convert;
using UniversalDataV4.Exceptions;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberFieldBase
    /// </summary>
    public class ItemNumberFieldBase<T> : ItemNumberFieldBase
    {
        /// <summary>
        /// Value
        /// </summary>
        [XmlIgnore]
        public T[] values;

        #region Konstruktors...
        public ItemNumberFieldBase() : base()
        {
        }

        /// <summary>
        /// The array reference is stored as given and not copied, so later changes by the caller
        /// show through.
        /// </summary>
        public ItemNumberFieldBase(T[] values) : base()
        {
            this.values = values;
        }

        public ItemNumberFieldBase(long number) : base(number)
        {
        }

        public ItemNumberFieldBase(T[] values, long number) : base(number)
        {
            this.values = values;
        }
        #endregion.

        /// <summary>
        /// Left empty, so no named conversion entries are registered for the array.
        /// </summary>
        protected override void InitExt()
        {
        }

        /// <summary>
        /// return the value at the index, 0 for structural values
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override double ValueAsDouble(int index)
        {
            // Guards only null and the upper bound. For example, with values {4, 7}, index 1 gives
            // 7.0 and index 2 gives 0. A negative index still throws IndexOutOfRangeException.
            if (values != null && index < values.Length)
            {
                return System.Convert.ToDouble(values[index]);
            }
            return 0;
        }
    }
}
