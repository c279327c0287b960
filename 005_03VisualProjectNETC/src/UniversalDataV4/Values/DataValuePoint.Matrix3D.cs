/*
 * Holds typed three-dimensional matrices as named data values. A non-generic base keeps the three
 * axis lengths and the combined type flag, and a generic base adds the T[,,] storage and keeps the
 * lengths in step with it. For XML, the lengths go into the attributes Sx, Sy and Sz, and all
 * elements go into one space-separated string in element VS. Reading VS back needs the lengths set
 * first, so the attributes must be applied before the element. The concrete classes at the end
 * only fix the element type and its type flag.
 */
namespace UniversalDataV4.Values
{
  using System;
  using System.Text;

  using System.Xml.Serialization;

  using UniversalDataV4.Convert;
  using static UniversalDataV4.Constants.ConstantTypes;

  /// <summary>
  /// Basisklasse für die Punkte 3 dim
  /// </summary>
  public abstract class DataValueMatrix3DBase : DataValueExtBase
  {
    /// <summary>
    /// Axis lengths, used as the loop bounds when flattening and rebuilding the matrix; UInt16
    /// limits each axis to 65535.
    /// </summary>
    protected ushort sizeX;
    protected ushort sizeY;
    protected ushort sizeZ;

    /// <summary>
    /// ORs the Mat3D flag into the element-type flag, so dataValueType carries both the matrix kind
    /// and the element type; the sizes stay 0.
    /// </summary>
    public DataValueMatrix3DBase(EnumDataValueType valueType, string name) :
      base(EnumDataValueType.Mat3D | valueType, name)
    {
    }

    /// <summary>
    /// Records the sizes only; it allocates no storage for the elements.
    /// </summary>
    public DataValueMatrix3DBase(EnumDataValueType valueType, string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.Mat3D | valueType, name)
    {
      this.sizeX = sizeX;
      this.sizeY = sizeY;
      this.sizeZ = sizeZ;
    }

    /// <summary>
    /// The setter changes the stored length only and never resizes an existing array, so the three
    /// sizes and the array can disagree after a direct set.
    /// </summary>
    [XmlAttribute("Sx")]
    public UInt16 SizeX
    {
      get 
      { 
        return this.sizeX;
      }
      set
      {
        this.sizeX = value;
      }
    }

    [XmlAttribute("Sy")]
    public UInt16 SizeY
    {
      get
      {
        return this.sizeY;
      }
      set
      {
        this.sizeY = value;
      }
    }

    [XmlAttribute("Sz")]
    public UInt16 SizeZ
    {
      get
      {
        return this.sizeZ;
      }
      set
      {
        this.sizeZ = value;
      }
    }
    
    /// <summary>
    /// wert bei x y z als double
    /// </summary>
    public virtual double ValueAsDouble(int x, int y, int z)
    {
      // Returns 0 for any index at this level; the generic base overrides it to read the real
      // element.
      return 0;
    }
  }

  /// <summary>
  /// basisklassse für die 3 dimensionale Matrix
  /// </summary>
  public abstract class DataValueMatrix3DBase<T> : DataValueMatrix3DBase
  {
    /// <summary>
    /// Element storage indexed [x, y, z]; it is null after the parameterless and name-only
    /// constructors until Values or ValueXml fills it.
    /// </summary>
    protected T[,,] values;    

    public DataValueMatrix3DBase(EnumDataValueType dataType, string name) :
      base(dataType, name)
    {
    }

    public DataValueMatrix3DBase(EnumDataValueType dataType, string name, T[,,] values) :
      base(dataType, name)
    {
      this.Name = name;
      this.values = values;
      // With a null array the sizes stay 0, so ValueXml yields an empty string; a length above
      // 65535 wraps in the unchecked UInt16 cast, e.g. 65536 becomes 0.
      if (values != null)
      {
        this.sizeX = (UInt16)values.GetLength(0);
      }

      if (values != null)
      {
        this.sizeY = (UInt16)values.GetLength(1);
      }

      if (values != null)
      {
        this.sizeZ = (UInt16)values.GetLength(2);
      }
    }

    public DataValueMatrix3DBase(EnumDataValueType dataType, string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(dataType, name)
    {
      this.Name = name;
      // New arrays start with default(T) in every cell: false, 0, or null for strings.
      this.values = new T[sizeX, sizeY, sizeZ];
      this.sizeX = sizeX;
      this.sizeY = sizeY;
      this.sizeZ = sizeZ;
    }


    /// <summary>
    /// The array itself is kept out of XML; its content travels through ValueXml instead.
    /// </summary>
    [XmlIgnore]
    public T[,,] Values
    {
      get
      {
        return this.values;
      }
      set
      {
        this.values = value;
        // Assigning null keeps the previous sizes, so later loops over the sizes still expect that
        // many elements.
        if (value != null)
        {
          this.sizeX = (UInt16)value.GetLength(0);
          this.sizeY = (UInt16)value.GetLength(1);
          this.sizeZ = (UInt16)value.GetLength(2);
        }
      }
    }

    [XmlElement("VS")]
    public string ValueXml
    {
      get
      {
        StringBuilder sb = new StringBuilder();

        // Flattens with x outermost and z innermost; for sizes 2,2,2 the order is (0,0,0),
        // (0,0,1), (0,1,0), (0,1,1), (1,0,0) and so on.
        for (int x = 0; x < this.sizeX; x++)
        {
          for (int y = 0; y < this.sizeY; y++)
          {
            for (int z = 0; z < this.sizeZ; z++)
            {
              sb.Append(DataConvert.ValueToString(this.values[x, y, z], DataConvert.EnumStringFormat.XmlSmall)).Append(" ");
            }
          }
        }
        // Drops the trailing separator; an empty matrix gives "".
        if (sb.Length > 0)
          sb.Remove(sb.Length - 1, 1);

        return sb.ToString();
      }
      set
      {
        // Allocates from the current sizes when no array exists, the situation after the
        // parameterless constructor during deserialization.
        if (this.values == null)
        {
          this.values = new T[this.sizeX, this.sizeY, this.sizeZ];
        }

        // Splits on single spaces, so the token count must be at least sizeX*sizeY*sizeZ; the
        // index z + (y + x*sizeY)*sizeZ matches the getter's order, e.g. sizes 2,3,4 put (1,2,3)
        // at 3 + (2 + 3)*4 = 23, the last of 24 tokens.
        string[] values1 = value.Split(' ');
        for (int x = 0; x < this.sizeX; x++)
        {
          for (int y = 0; y < this.sizeY; y++)
          {
            for (int z = 0; z < this.sizeZ; z++)
            {
              // Parses with the same XmlSmall format the getter writes, so a getter string read
              // back gives equal elements for the formats DataConvert round-trips.
              this.values[x, y, z] = DataConvert.ValueFromString<T>(
                values1[z + (y + x * this.sizeY) * this.sizeZ],
                DataConvert.EnumStringFormat.XmlSmall);
            }
          }
        }
      }
    }

    /// <summary>
    /// Prints the lengths from the array rather than the size fields, and replaces the element
    /// values with "...".
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      sb.Append(this.GetType().Name).Append(" ");
      sb.Append("( ");
      sb.Append("Type = ").Append(this.dataValueType.ToString()).Append(", ");
      sb.Append("Name = ").Append(this.Name).Append(", ");
      sb.Append("Value = ").Append("...").Append(", ");
      // With a null array the null-conditional yields a null int?, which appends nothing, leaving
      // "SizeX = ," in the text.
      sb.Append("SizeX = ").Append(this.values?.GetLength(0)).Append(", ");
      sb.Append("SizeY = ").Append(this.values?.GetLength(1)).Append(", ");
      sb.Append("SizeZ = ").Append(this.values?.GetLength(2)).Append(", ");
      sb.Append("DateTime = ").Append(this.dateTime.ToString()).Append(", ");
      sb.Append("DescIdent = ").Append(this.descIdent);
      sb.Append(" )");
      
      return sb.ToString();
    }

    /// <summary>
    /// den Wert aus der Matrix bei x y z als double
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public override double ValueAsDouble(int x, int y, int z)
    {
      // Boxes the element and converts it; an index outside the array throws, and so does a null
      // array.
      return Convert.ToDouble(this.values[x, y, z]);
    }
  }

  /// <summary>
  /// Each concrete class pairs an element type with its flag; the parameterless constructor passes
  /// a null array so deserialization can create the object empty.
  /// </summary>
  public class DataValueMatrix3DBool : DataValueMatrix3DBase<bool>
  {
    public DataValueMatrix3DBool() :
      base(EnumDataValueType.Bol, string.Empty, null)
    {
    }

    public DataValueMatrix3DBool(string name) :
      base(EnumDataValueType.Bol, name, null)
    {
    }

    public DataValueMatrix3DBool(string name, bool[,,] values) :
      base(EnumDataValueType.Bol, name, values)
    {
    }

    public DataValueMatrix3DBool(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.Bol, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// Unsigned 8-bit elements under the Byt flag.
  /// </summary>
  public class DataValueMatrix3DByte : DataValueMatrix3DBase<byte>
  {
    public DataValueMatrix3DByte() :
      base(EnumDataValueType.Byt, string.Empty, null)
    {
    }

    public DataValueMatrix3DByte(string name) :
      base(EnumDataValueType.Byt, name, null)
    {
    }

    public DataValueMatrix3DByte(string name, byte[,,] values) :
      base(EnumDataValueType.Byt, name, values)
    {
    }

    public DataValueMatrix3DByte(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.Byt, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// 32-bit signed elements under the I32 flag.
  /// </summary>
  public class DataValueMatrix3DInt32 : DataValueMatrix3DBase<Int32>
  {
    public DataValueMatrix3DInt32() :
      base(EnumDataValueType.I32, string.Empty, null)
    {
    }

    public DataValueMatrix3DInt32(string name) :
      base(EnumDataValueType.I32, name, null)
    {
    }

    public DataValueMatrix3DInt32(string name, int[,,] values) :
      base(EnumDataValueType.I32, name, values)
    {
    }

    public DataValueMatrix3DInt32(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.I32, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// 64-bit signed elements under the I64 flag.
  /// </summary>
  public class DataValueMatrix3DInt64 : DataValueMatrix3DBase<Int64>
  {
    public DataValueMatrix3DInt64() :
      base(EnumDataValueType.I64, string.Empty, null)
    {
    }

    public DataValueMatrix3DInt64(string name) :
      base(EnumDataValueType.I64, name, null)
    {
    }

    public DataValueMatrix3DInt64(string name, long[,,] values) :
      base(EnumDataValueType.I64, name, values)
    {
    }

    public DataValueMatrix3DInt64(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.I64, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// Double elements under the Dbl flag, the only element type ValueAsDouble reads without
  /// widening.
  /// </summary>
  public class DataValueMatrix3DDouble : DataValueMatrix3DBase<double>
  {
    public DataValueMatrix3DDouble() :
      base(EnumDataValueType.Dbl, string.Empty, null)
    {
    }

    public DataValueMatrix3DDouble(string name) :
      base(EnumDataValueType.Dbl, name, null)
    {
    }

    public DataValueMatrix3DDouble(string name, double[,,] values) :
      base(EnumDataValueType.Dbl, name, values)
    {
    }

    public DataValueMatrix3DDouble(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.Dbl, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// String elements under Str; cells start null, so ValueXml writes whatever DataConvert produces
  /// for null.
  /// </summary>
  public class DataValueMatrix3DString : DataValueMatrix3DBase<string>
  {
    public DataValueMatrix3DString() :
      base(EnumDataValueType.Str, string.Empty, null)
    {
    }

    public DataValueMatrix3DString(string name) :
      base(EnumDataValueType.Str, name, null)
    {
    }

    public DataValueMatrix3DString(string name, string[,,] values) :
      base(EnumDataValueType.Str, name, values)
    {
    }

    public DataValueMatrix3DString(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.Str, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// Signed 8-bit elements, flagged I8, unlike the unsigned byte class above.
  /// </summary>
  public class DataValueMatrix3DInt8 : DataValueMatrix3DBase<sbyte>
  {
    public DataValueMatrix3DInt8() :
      base(EnumDataValueType.I8, string.Empty, null)
    {
    }

    public DataValueMatrix3DInt8(string name) :
      base(EnumDataValueType.I8, name, null)
    {
    }

    public DataValueMatrix3DInt8(string name, sbyte[,,] values) :
      base(EnumDataValueType.I8, name, values)
    {
    }

    public DataValueMatrix3DInt8(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.I8, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// 16-bit signed elements under the I16 flag.
  /// </summary>
  public class DataValueMatrix3DInt16 : DataValueMatrix3DBase<Int16>
  {
    public DataValueMatrix3DInt16() :
      base(EnumDataValueType.I16, string.Empty, null)
    {
    }

    public DataValueMatrix3DInt16(string name) :
      base(EnumDataValueType.I16, name, null)
    {
    }

    public DataValueMatrix3DInt16(string name, Int16[,,] values) :
      base(EnumDataValueType.I16, name, values)
    {
    }

    public DataValueMatrix3DInt16(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.I16, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// 16-bit unsigned elements under U16, the same type as the size fields.
  /// </summary>
  public class DataValueMatrix3DUInt16 : DataValueMatrix3DBase<UInt16>
  {
    public DataValueMatrix3DUInt16() :
      base(EnumDataValueType.U16, string.Empty, null)
    {
    }

    public DataValueMatrix3DUInt16(string name) :
      base(EnumDataValueType.U16, name, null)
    {
    }

    public DataValueMatrix3DUInt16(string name, UInt16[,,] values) :
      base(EnumDataValueType.U16, name, values)
    {
    }

    public DataValueMatrix3DUInt16(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.U16, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// 32-bit unsigned elements under the U32 flag.
  /// </summary>
  public class DataValueMatrix3DUInt32 : DataValueMatrix3DBase<UInt32>
  {
    public DataValueMatrix3DUInt32() :
      base(EnumDataValueType.U32, string.Empty, null)
    {
    }

    public DataValueMatrix3DUInt32(string name) :
      base(EnumDataValueType.U32, name, null)
    {
    }

    public DataValueMatrix3DUInt32(string name, UInt32[,,] values) :
      base(EnumDataValueType.U32, name, values)
    {
    }

    public DataValueMatrix3DUInt32(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.U32, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// 64-bit unsigned elements under U64; large values can lose precision in ValueAsDouble.
  /// </summary>
  public class DataValueMatrix3DUInt64 : DataValueMatrix3DBase<UInt64>
  {
    public DataValueMatrix3DUInt64() :
      base(EnumDataValueType.U64, string.Empty, null)
    {
    }

    public DataValueMatrix3DUInt64(string name) :
      base(EnumDataValueType.U64, name, null)
    {
    }

    public DataValueMatrix3DUInt64(string name, UInt64[,,] values) :
      base(EnumDataValueType.U64, name, values)
    {
    }

    public DataValueMatrix3DUInt64(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.U64, name, sizeX, sizeY, sizeZ)
    {
    }
  }

  /// <summary>
  /// Single-precision elements under the Sgl flag; ValueAsDouble widens them to double.
  /// </summary>
  public class DataValueMatrix3DSingle : DataValueMatrix3DBase<float>
  {
    public DataValueMatrix3DSingle() :
      base(EnumDataValueType.Sgl, string.Empty, null)
    {
    }

    public DataValueMatrix3DSingle(string name) :
      base(EnumDataValueType.Sgl, name, null)
    {
    }

    public DataValueMatrix3DSingle(string name, float[,,] values) :
      base(EnumDataValueType.Sgl, name, values)
    {
    }

    public DataValueMatrix3DSingle(string name, UInt16 sizeX, UInt16 sizeY, UInt16 sizeZ) :
      base(EnumDataValueType.Sgl, name, sizeX, sizeY, sizeZ)
    {
    }
  }
}
