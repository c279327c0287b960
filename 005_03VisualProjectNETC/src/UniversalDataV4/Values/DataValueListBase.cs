/*
 * Gives list values a non-generic face, so callers can count, read, convert and compare lists
 * without knowing the element type. The constructors fold the Lst flag into the value-type tag,
 * and the virtual members return empty defaults that DataValueListBase<T> overrides. Compare
 * builds on the base comparison, then checks the item count and after that the items one by one.
 */
using System.Collections.Generic;
using UniversalDataV4.Convert;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public abstract class DataValueListBase : DataValueExtBase
    {
        #region Constructor

        /// <summary>
        /// Lst is joined with the element tag by bitwise OR, so a single tag says both list and
        /// element type.
        /// </summary>
        public DataValueListBase(ConstantTypes.EnumDataValueType valueType) 
            : base(ConstantTypes.EnumDataValueType.Lst | valueType)
        { }
        public DataValueListBase(ConstantTypes.EnumDataValueType valueType, string name) 
            : base(ConstantTypes.EnumDataValueType.Lst | valueType, name)
        { }

        #endregion

        #region Property

        public virtual int ValueCount { get { return 0; } }

        public virtual object[] ValuesAsObject { get { return null; } }

        #endregion

        #region Metods

        /// <summary>
        /// Not overridden in DataValueListBase&lt;T&gt;, so it returns null and false there too.
        /// </summary>
        public virtual bool ValueToBase(int index, out object data)
        { 
            data = null;
            return false;
        }

        public virtual void AddValue(object item) { }

        public virtual double[] GetAsDoubles() { return null; }

        public virtual bool ValueToString(int index, out string valueStr, 
            DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            valueStr = null;
            return false;
        }

        public virtual bool ValueFromStringAdd(string valueStr, 
            DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        { 
            return false; 
        }

        public override void Compare(DataValueExtBase dataValueTarget, ref List<Compare.CompareResult> compareResult)
        {
            base.Compare(dataValueTarget, ref compareResult);

            DataValueListBase dataValueTarget1 = (DataValueListBase)dataValueTarget;

            // A count mismatch adds one ItemsCount result and stops, so items are only compared
            // position by position when the counts match.
            if (this.ValueCount != dataValueTarget1.ValueCount)
            {
                compareResult.Add(new Compare.CompareResult() { NameClass = this.GetType().Name, NameValue = "ItemsCount" });
                return;
            }

            for (int i = 0; i < this.ValueCount; i++)
            {
                // Items are matched with Equals; for example 1,2,3 against 1,5,3 adds one result
                // named Items[1] (2 <> 5).
                if (this.ValuesAsObject[i].Equals(dataValueTarget1.ValuesAsObject[i])) continue;

                compareResult.Add(new Compare.CompareResult() {
                    NameClass = this.GetType().Name,
                    NameValue = "Items[" + 
                    i.ToString() + "] (" + 
                    this.ValuesAsObject[i].ToString() + " <> " + 
                    dataValueTarget1.ValuesAsObject[i] + ")"
                });
            }
        }

        #endregion
    }
}
