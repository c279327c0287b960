/*
 * Holds list items in a List<T> and implements the members of DataValueListBase over it: counting,
 * boxing to objects, string conversion through DataConvert and conversion to doubles. The Values
 * setter flags a change, while Init restores an empty list if the list was set to null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using UniversalDataV4.Convert;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public abstract class DataValueListBase<T> : DataValueListBase
    {
        #region Constructor

        public DataValueListBase(ConstantTypes.EnumDataValueType valueType, string name) : base(valueType, name)
        { }
        public DataValueListBase(ConstantTypes.EnumDataValueType valueType, string name, List<T> values)
            : base(valueType, name)
        {
            // AddRange copies the items into the field's own list and throws ArgumentNullException
            // if values is null.
            this.values.AddRange(values);
        }
        public DataValueListBase(ConstantTypes.EnumDataValueType valueType, string name, T[] values)
            : base(valueType, name)
        {
            this.values.AddRange(values);
        }

        #endregion

        #region Property

        protected List<T> values = new List<T>();
        [XmlAttribute("VS")]
        public List<T> Values
        {
            get { return values; }
            set
            {
                values = value;
                // The setter swaps the whole list and marks the value changed; editing the
                // returned list in place does not set change.
                change = true;
            }
        }
        /// <summary>
        /// Boxes every item into a new array on each read.
        /// </summary>
        public override object[] ValuesAsObject { get { return values.Cast<object>().ToArray(); } }

        #endregion

        #region Metods

        public override void Init()
        {
            if (values == null)
                values = new List<T>();
        }

        public override int ValueCount
        {
            get
            {
                if (values != null)
                    return values.Count;

                return 0; 
            }
        }

        public override bool ValueToString(int index, out string valueStr, 
            DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            // The list indexer throws ArgumentOutOfRangeException for a bad index; otherwise the
            // result is always true.
            valueStr = DataConvert.ValueToString<T>(values[index], stringFormat);

            return true;
        }

        public override bool ValueFromStringAdd(string valueStr,
            DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            values.Add(DataConvert.ValueFromString<T>(valueStr));
            return true;
        }

        public override string ToString()
        {
            ToStringStart();

            sb.Append("Value = ").Append("...").Append(", ");

            ToStringEnd();
            return sb.ToString();
        }

        public override double[] GetAsDoubles()
        {
            double[] result = new double[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                result[i] = System.Convert.ToDouble(values[i]);
            }
            return result;
        }
        public override double ValueAsDouble(int index)
        {
            return System.Convert.ToDouble(values[index]);
        }

        #endregion
    }
}
