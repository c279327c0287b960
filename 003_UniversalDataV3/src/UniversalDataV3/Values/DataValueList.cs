/*
 * Holds named, growable lists of one element type and exposes them through a base that does not
 * depend on the element type. DataValueListBase supplies neutral virtual defaults and a Compare
 * that reports either one length mismatch or each differing position. DataValueListBase<T> stores
 * the elements in a List<T>, converts them to and from strings through DataConvert, and converts
 * them to doubles through System.Convert. The concrete classes at the end only fix the element
 * tag, combined by bitwise OR with List, for each CLR type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Convert;
using UniversalDataV3.Compare;

namespace UniversalDataV3.Values
{
  /// <summary>
  /// Lets callers handle any list without knowing T. Apart from Compare, every member returns zero,
  /// null or false, or does nothing, unless a subclass overrides it.
  /// </summary>
  public abstract class DataValueListBase : DataValueExtBase
  {
    /// <summary>
    /// OR-ing List into the tag lets one EnumDataValueType value carry both the container kind and
    /// the element type, for example List | Int32 for DataValueListInt32.
    /// </summary>
    public DataValueListBase(EnumDataValueType valueType) : base(EnumDataValueType.List | valueType)
    {}
    public DataValueListBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.List | valueType, name)
    {}

    public virtual int ValueCount => 0;

    public virtual object[] ValuesAsObject => null;

    /// <summary>
    /// By default this sets data to null and returns false, so callers must check the return value
    /// before using data.
    /// </summary>
    public virtual bool ValueToBase(int index, out object data)
    {
      data = null;
      return false;
    }
    public virtual void AddValue(object item)
    {}
    
    
    public virtual double[] GetAsDoubles()
    {
      return null;
    }


    public virtual bool ValueToString(int index, out string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
    {
      valueStr = null;
      return false;
    }

    public virtual bool ValueFromStringAdd(string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
    {
      return false;
    }

    /// <summary>
    /// Runs the base comparison first, then compares the contents. The cast throws
    /// InvalidCastException if the target is not a list. Counts of 3 and 4 add a single ItemsCount
    /// entry and no elements are compared; [1,2,3] against [1,5,3] adds one entry, Items[1] (2
    /// &lt;&gt; 5).
    /// </summary>
    public override void Compare(DataValueExtBase dataValueTarget, ref List<CompareResult> compareResult)
    {
      base.Compare(dataValueTarget, ref compareResult);
      DataValueListBase dataTarget = (DataValueListBase)dataValueTarget;
      if (this.ValueCount != dataTarget.ValueCount)
      {
        compareResult.Add(new CompareResult() { NameClass = GetType().Name, NameValue = "ItemsCount" });
      }
      else
      {
        int c = this.ValueCount;
        for (int i = 0; i < c; i++)
        {
          // Elements are compared as boxed objects, so Equals uses the element type's value
          // equality, not reference identity.
          if (!(this.ValuesAsObject[i].Equals(dataTarget.ValuesAsObject[i])))
            compareResult.Add(new CompareResult() { NameClass = GetType().Name, NameValue = "Items[" + i.ToString() + "] (" + this.ValuesAsObject[i].ToString() + " <> " + dataTarget.ValuesAsObject[i] + ")" });
        }
      }
    }
  }

    /// <summary>
    /// The values field starts as an empty list, so counting and adding work right after
    /// construction.
    /// </summary>
    public abstract class DataValueListBase<T> : DataValueListBase
    {
        protected List<T> values = new List<T>();

        public DataValueListBase(EnumDataValueType valueType, string name) : base(valueType, name)
        {}
        public DataValueListBase(EnumDataValueType valueType, string name, List<T> values) : base(valueType, name)
        {
            // AddRange copies the elements into this instance's own list, so later changes to the
            // caller's list do not show here. A null argument makes AddRange throw
            // ArgumentNullException.
            this.values.AddRange(values);
        }
        public DataValueListBase(EnumDataValueType valueType, string name, T[] values) : base(valueType, name)
        {
            this.values.AddRange(values);
        }

        [XmlAttribute("VS")]
    public List<T> Values
    {
      get { return values; }
      // Keeps the caller's list reference without copying it, and sets the inherited change flag.
      // Null may be assigned; Init later replaces it with an empty list.
      set
      {
        values = value;
        change = true;
            }
        }


    /// <summary>
    /// Builds a new boxed array on every read, so writing into the result does not alter the list.
    /// </summary>
    public override object[] ValuesAsObject => values.Cast<object>().ToArray();

    /// <summary>
    /// Restores an empty list after Values was set to null.
    /// </summary>
    public override void Init()
    {
      if (values == null)
        values = new List<T>();
    }

    /// <summary>
    /// A null list reports 0 instead of throwing.
    /// </summary>
    public override int ValueCount
        {
            get
            {
                if (values != null)
                {
                    return values.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

    /// <summary>
    /// Always returns true. An index outside 0 to ValueCount-1 throws ArgumentOutOfRangeException
    /// from the list indexer instead of returning false.
    /// </summary>
    public override bool ValueToString(int index, out string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
    {
      valueStr = DataConvert.ValueToString(values[index], stringFormat);
      return true;
    }

    /// <summary>
    /// Parses valueStr as T and appends it, growing the list by one per call; returns true whenever
    /// DataConvert.ValueFromString returns normally.
    /// </summary>
    public override bool ValueFromStringAdd(string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
    {
      values.Add(DataConvert.ValueFromString<T>(valueStr, stringFormat));
      return true;
    }

    /// <summary>
    /// Prints ... in place of the elements, so the text length does not grow with the list.
    /// </summary>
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
        result[i] = (double)System.Convert.ToDouble(values[i]);
      }
      return result;
    }

    /// <summary>
    /// Same conversion for one element; the index is not range-checked here.
    /// </summary>
    public override double ValueAsDouble(int index)
    {
      return (double)System.Convert.ToDouble(values[index]);
    }
  }

  /// <summary>
  /// Each concrete list only pairs a CLR element type with its tag and passes its constructors on
  /// to the base; the parameterless one lets XmlSerializer create instances.
  /// </summary>
  [Serializable]
  public class DataValueListBool : DataValueListBase<Boolean>
  {
    public DataValueListBool() : base(EnumDataValueType.Bool, string.Empty) { }
    public DataValueListBool(string name) : base(EnumDataValueType.Bool, name) { }
    public DataValueListBool(string name, List<Boolean> values) : base(EnumDataValueType.Bool, name, values) { }
    public DataValueListBool(string name, Boolean[] values) : base(EnumDataValueType.Bool, name, values) { }
  }

  [Serializable]
  public class DataValueListByte : DataValueListBase<Byte>
  {
    public DataValueListByte() : base(EnumDataValueType.Byte, string.Empty) { }
    public DataValueListByte(string name) : base(EnumDataValueType.Byte, name) { }
    public DataValueListByte(string name, List<Byte> values) : base(EnumDataValueType.Byte, name, values) { }
    public DataValueListByte(string name, Byte[] values) : base(EnumDataValueType.Byte, name, values) { }
  }

  [Serializable]
  public class DataValueListInt32 : DataValueListBase<Int32>
  {
    public DataValueListInt32() : base(EnumDataValueType.Int32, string.Empty) { }
    public DataValueListInt32(string name) : base(EnumDataValueType.Int32, name) { }
    public DataValueListInt32(string name, List<Int32> values) : base(EnumDataValueType.Int32, name, values) { }
    public DataValueListInt32(string name, Int32[] values) : base(EnumDataValueType.Int32, name, values) { }
  }

  [Serializable]
  public class DataValueListInt64 : DataValueListBase<Int64>
  {
    public DataValueListInt64() : base(EnumDataValueType.Int64, string.Empty) { }
    public DataValueListInt64(string name) : base(EnumDataValueType.Int64, name) { }
    public DataValueListInt64(string name, List<Int64> values) : base(EnumDataValueType.Int64, name, values) { }
    public DataValueListInt64(string name, Int64[] values) : base(EnumDataValueType.Int64, name, values) { }
  }

  [Serializable]
  public class DataValueListDouble : DataValueListBase<double>
  {
    public DataValueListDouble() : base(EnumDataValueType.Double, string.Empty) { }
    public DataValueListDouble(string name) : base(EnumDataValueType.Double, name) { }
    public DataValueListDouble(string name, List<double> values) : base(EnumDataValueType.Double, name, values) { }
    public DataValueListDouble(string name, double[] values) : base(EnumDataValueType.Double, name, values) { }
  }

  [Serializable]
  public class DataValueListString : DataValueListBase<string>
  {
    public DataValueListString() : base(EnumDataValueType.String, string.Empty) { }
    public DataValueListString(string name) : base(EnumDataValueType.String, name) { }
    public DataValueListString(string name, List<string> values) : base(EnumDataValueType.String, name, values) { }
    public DataValueListString(string name, string[] values) : base(EnumDataValueType.String, name, values) { }
  }

  [Serializable]
  public class DataValueListInt8 : DataValueListBase<SByte>
  {
    public DataValueListInt8() : base(EnumDataValueType.Int8, string.Empty) { }
    public DataValueListInt8(string name) : base(EnumDataValueType.Int8, name) { }
    public DataValueListInt8(string name, List<sbyte> values) : base(EnumDataValueType.Int8, name, values) { }
    public DataValueListInt8(string name, sbyte[] values) : base(EnumDataValueType.Int8, name, values) { }
  }

  [Serializable]
  public class DataValueListInt16 : DataValueListBase<Int16>
  {
    public DataValueListInt16() : base(EnumDataValueType.Int16, string.Empty) { }
    public DataValueListInt16(string name) : base(EnumDataValueType.Int16, name) { }
    public DataValueListInt16(string name, List<short> values) : base(EnumDataValueType.Int16, name, values) { }
    public DataValueListInt16(string name, short[] values) : base(EnumDataValueType.Int16, name, values) { }
  }

  [Serializable]
  public class DataValueListUInt16 : DataValueListBase<UInt16>
  {
    public DataValueListUInt16() : base(EnumDataValueType.UInt16, string.Empty) { }
    public DataValueListUInt16(string name) : base(EnumDataValueType.UInt16, name) { }
    public DataValueListUInt16(string name, List<ushort> values) : base(EnumDataValueType.UInt16, name, values) { }
    public DataValueListUInt16(string name, ushort[] values) : base(EnumDataValueType.UInt16, name, values) { }
  }

  [Serializable]
  public class DataValueListUInt32 : DataValueListBase<UInt32>
  {
    public DataValueListUInt32() : base(EnumDataValueType.UInt32, string.Empty) { }
    public DataValueListUInt32(string name) : base(EnumDataValueType.UInt32, name) { }
    public DataValueListUInt32(string name, List<uint> values) : base(EnumDataValueType.UInt32, name, values) { }
    public DataValueListUInt32(string name, uint[] values) : base(EnumDataValueType.UInt32, name, values) { }
  }

  [Serializable]
  public class DataValueListUInt64 : DataValueListBase<UInt64>
  {
    public DataValueListUInt64() : base(EnumDataValueType.UInt64, string.Empty) { }
    public DataValueListUInt64(string name) : base(EnumDataValueType.UInt64, name) { }
    public DataValueListUInt64(string name, List<ulong> values) : base(EnumDataValueType.UInt64, name, values) { }
    public DataValueListUInt64(string name, ulong[] values) : base(EnumDataValueType.UInt64, name, values) { }
  }

  [Serializable]
  public class DataValueListSingle : DataValueListBase<Single>
  {
    public DataValueListSingle() : base(EnumDataValueType.Single, string.Empty) { }
    public DataValueListSingle(string name) : base(EnumDataValueType.Single, name) { }
    public DataValueListSingle(string name, List<float> values) : base(EnumDataValueType.Single, name, values) { }
    public DataValueListSingle(string name, float[] values) : base(EnumDataValueType.Single, name, values) { }
  }
}
