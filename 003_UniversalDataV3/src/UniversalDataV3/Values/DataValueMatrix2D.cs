/*
 * Holds named two-dimensional arrays of one element type, sized by the ushort extents SizeX and
 * SizeY. DataValueMatrix2DBase keeps the extents and a Compare that checks them and then every
 * cell through the virtual GetValue. DataValueMatrix2DBase<T> stores a T[,] and writes it to XML
 * as Sx and Sy attributes plus a VS element that holds all cells as one space-separated string in
 * x-major order. The extents must be set before ValueXml is assigned, because its setter uses
 * sizeX and sizeY to place each token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Convert;
using UniversalDataV3.Compare;

namespace UniversalDataV3.Values
{

  public abstract class DataValueMatrix2DBase : DataValueExtBase
  {
    /// <summary>
    /// Serialized as attributes; they must hold the target size before the cell text in ValueXml is
    /// read.
    /// </summary>
    protected ushort sizeX = 0;
    protected ushort sizeY = 0;

    public DataValueMatrix2DBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.Matrix2D | valueType, name)
    {}
    public DataValueMatrix2DBase(EnumDataValueType valueType, string name, ushort sizeX, ushort sizeY) : base(EnumDataValueType.Matrix2D | valueType, name)
    {
      this.sizeX = sizeX;
      this.sizeY = sizeY;
    }

    [XmlAttribute("Sx")]
    public ushort SizeX
    {
      get { return sizeX; }
      set { sizeX = value; }
    }
    [XmlAttribute("Sy")]
    public ushort SizeY
    {
      get { return sizeY; }
      set { sizeY = value; }
    }

    public virtual object GetValue(int x, int y)
    {
      return null;
    }
    public virtual double[,] GetAsDoubles()
    {
      return null;
    }
    public virtual double ValueAsDouble(int x, int y)
    {
      return 0.0;
    }

    /// <summary>
    /// After the base comparison, differing extents add one ItemsCount entry and skip the cells;
    /// otherwise every cell is compared, with x outer and y inner. Two 2x2 matrices that differ
    /// only at [1,0], holding 3 and 4, add one entry, Item[1,0] (3 &lt;&gt; 4). A target that is
    /// not a matrix makes the cast throw InvalidCastException.
    /// </summary>
    public override void Compare(DataValueExtBase dataValueTarget, ref List<CompareResult> compareResult)
    {
      base.Compare(dataValueTarget, ref compareResult);
      DataValueMatrix2DBase dataTarget = (DataValueMatrix2DBase)dataValueTarget;
      if (this.SizeX != dataTarget.SizeX || this.SizeY != dataTarget.SizeY)
      {
        compareResult.Add(new CompareResult() { NameClass = GetType().Name, NameValue = "ItemsCount" });
      }
      else
      {
        for (int x = 0; x < SizeX; x++)
        {
          for (int y = 0; y < SizeY; y++)
          {
            object vsFist = this.GetValue(x, y);
            object vsLast = dataTarget.GetValue(x, y);
            if (! vsFist.Equals(vsLast))
              compareResult.Add(new CompareResult() { NameClass = GetType().Name, NameValue = "Item[" + x.ToString() + "," + y.ToString() + "] (" + vsFist.ToString() + " <> " + vsLast.ToString() + ")" });
          }
        }
      }
    }

  }

  public abstract class DataValueMatrix2DBase<T> : DataValueMatrix2DBase
    {
    /// <summary>
    /// Stays null until a constructor, Values, ValueXml or Init supplies an array; GetValue and
    /// GetAsDoubles throw NullReferenceException while it is null.
    /// </summary>
    protected T[,] values = null;

    public DataValueMatrix2DBase() : base(EnumDataValueType.None, string.Empty)
    {}
    public DataValueMatrix2DBase(EnumDataValueType valueType, string name) : base(valueType, name)
    {}
    /// <summary>
    /// Keeps the caller's array reference and takes the extents from it. The ushort casts wrap
    /// dimensions above 65535, so a length of 70000 is stored as 4464.
    /// </summary>
    public DataValueMatrix2DBase(EnumDataValueType valueType, string name, T[,] values) : base(valueType, name)
    {
      this.values = values;

      if (values != null)
        sizeX = (ushort)values.GetLength(0);
      if (values != null)
        sizeY = (ushort)values.GetLength(1);
    }
    /// <summary>
    /// Allocates a default-filled array (false, 0 or 0.0) of the given extents.
    /// </summary>
    public DataValueMatrix2DBase(EnumDataValueType valueType, string name, ushort sizeX, ushort sizeY) : base(valueType, name)
    {
      values = new T[sizeX, sizeY];
      this.sizeX = sizeX;
      this.sizeY = sizeY;
    }

    /// <summary>
    /// XmlSerializer cannot handle multidimensional arrays, so ValueXml carries the cells instead.
    /// </summary>
    [XmlIgnore]
    public T[,] Values
      {
        get { return values; }
        // Assigning an array updates both extents from it; assigning null leaves SizeX and SizeY
        // at their previous values. Either way, change is set.
        set
        {
          values = value;
          if (values != null)
          {
            sizeX = (ushort)values.GetLength(0);
            sizeY = (ushort)values.GetLength(1);
          }
          change = true;
        }
      }


      [XmlElement("VS")]
      public string ValueXml
      {
        // Writes the cells with y varying fastest and one space between tokens, then drops the
        // trailing space. A 2x3 matrix gives six tokens, and cell [1,2] is the last of them.
        get
        {
          StringBuilder sb = new StringBuilder();
          for (int x = 0; x < sizeX; x++)
          {
            for (int y = 0; y < sizeY; y++)
            {
              sb.Append(DataConvert.ValueToString((T)GetValue(x,y), DataConvert.EnumStringFormat.XmlSmall)).Append(" ");
            }
          }
          if (sb.Length > 0)
            sb.Remove(sb.Length - 1, 1);
          return sb.ToString();
        }
        // Reads the tokens back in the same order: cell [x,y] takes token y + x*sizeY, so with
        // sizeY 3, cell [1,2] takes token 5. Fewer tokens than sizeX*sizeY throw
        // IndexOutOfRangeException, and extra tokens are ignored. An existing array is reused, not
        // resized.
        set
        {
          if (values == null)
          {
            values = new T[sizeX, sizeY];
          }
          string[] strings = value.Split(' ');
          for (int x = 0; x < sizeX; x++)
          {
            for (int y = 0; y < sizeY; y++)
            {
              values[x, y] = DataConvert.ValueFromString<T>(strings[y + x * sizeY], DataConvert.EnumStringFormat.XmlSmall);
            }
          }
        }
      }

    /// <summary>
    /// Allocates a default-filled array of the current extents if none exists, for example when
    /// only Sx and Sy have been set.
    /// </summary>
    public override void Init()
    {
      if (values == null)
        values = new T[sizeX, sizeY];
    }

    public override object GetValue(int x, int y)
    {
      return Values[x, y];
    }

    public override double[,] GetAsDoubles()
    {
      double[,] result = new double[values.GetLength(0), values.GetLength(1)];
      for (int x = 0; x < sizeX; x++)
      {
        for (int y = 0; y < sizeY; y++)
        {
          result[x, y] = (double)System.Convert.ToDouble(values[x, y]);
        }
      }
      return result;
    }

    public override double ValueAsDouble(int x, int y)
    {
      return (double)System.Convert.ToDouble(values[x, y]);
    }

    public override string ToString()
        {
            ToStringStart();
            sb.Append("SizeX = ").Append(sizeX).Append(", ");
            sb.Append("SizeY = ").Append(sizeY).Append(", ");
            sb.Append("Value = ").Append("...").Append(", ");
      ToStringEnd();
            return sb.ToString();
        }
    }

  /// <summary>
  /// The parameterless and name-only constructors pass a null array, which leaves both extents at
  /// 0.
  /// </summary>
  [Serializable]
  public class DataValueMatrix2DBool : DataValueMatrix2DBase<Boolean>
  {
    public DataValueMatrix2DBool() : base(EnumDataValueType.Bool, string.Empty, (Boolean[,])null) { }
    public DataValueMatrix2DBool(string name) : base(EnumDataValueType.Bool, name, (Boolean[,])null) { }
    public DataValueMatrix2DBool(string name, Boolean[,] values) : base(EnumDataValueType.Bool, name, values) { }
    public DataValueMatrix2DBool(string name, ushort sizeX, ushort sizeY) : base(EnumDataValueType.Bool, name, sizeX, sizeY) { }
  }

  [Serializable]
  public class DataValueMatrix2DByte : DataValueMatrix2DBase<Byte>
    {
    public DataValueMatrix2DByte() : base(EnumDataValueType.Byte, string.Empty, (Byte[,])null) { }
    public DataValueMatrix2DByte(string name) : base(EnumDataValueType.Byte, name, (Byte[,])null) { }
    public DataValueMatrix2DByte(string name, Byte[,] values) : base(EnumDataValueType.Byte, name, values) { }
    public DataValueMatrix2DByte(string name, ushort sizeX, ushort sizeY) : base(EnumDataValueType.Byte, name, sizeX, sizeY) { }
  }

  [Serializable]
  public class DataValueMatrix2DInt32 : DataValueMatrix2DBase<Int32>
  {
    public DataValueMatrix2DInt32() : base(EnumDataValueType.Int32, string.Empty, (Int32[,])null) { }
    public DataValueMatrix2DInt32(string name) : base(EnumDataValueType.Int32, name, (Int32[,])null) { }
    public DataValueMatrix2DInt32(string name, Int32[,] values) : base(EnumDataValueType.Int32, name, values) { }
    public DataValueMatrix2DInt32(string name, ushort sizeX, ushort sizeY) : base(EnumDataValueType.Int32, name, sizeX, sizeY) { }
  }

  [Serializable]
  public class DataValueMatrix2DInt64 : DataValueMatrix2DBase<Int64>
    {
    public DataValueMatrix2DInt64() : base(EnumDataValueType.Int64, string.Empty, (Int64[,])null) { }
    public DataValueMatrix2DInt64(string name) : base(EnumDataValueType.Int64, name, (Int64[,])null) { }
    public DataValueMatrix2DInt64(string name, Int64[,] values) : base(EnumDataValueType.Int64, name, values) { }
    public DataValueMatrix2DInt64(string name, ushort sizeX, ushort sizeY) : base(EnumDataValueType.Int64, name, sizeX, sizeY) { }
  }

  [Serializable]
  public class DataValueMatrix2DDouble : DataValueMatrix2DBase<double>
  {
    public DataValueMatrix2DDouble() : base(EnumDataValueType.Double, string.Empty, (double[,])null) { }
    public DataValueMatrix2DDouble(string name) : base(EnumDataValueType.Double, name, (double[,])null) { }
    public DataValueMatrix2DDouble(string name, double[,] values) : base(EnumDataValueType.Double, name, values) { }
    public DataValueMatrix2DDouble(string name, ushort sizeX, ushort sizeY) : base(EnumDataValueType.Double, name, sizeX, sizeY) { }
  }
}
