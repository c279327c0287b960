/*
 * Declares matrix value types for five element types (Int16, UInt16, UInt32, UInt64, Single). Each
 * is a thin subclass of the generic DataValueMatrix2DBase. Every constructor only forwards to that
 * base, tagging the value with its EnumDataValueType element flag. It passes either no array, a
 * caller-supplied array, or two sizes, and the base does all the rest.
 */
namespace UniversalDataV4.Values
{
  using System;
  using System.Xml.Serialization;

  using UniversalDataV4.Convert;
  using static UniversalDataV4.Constants.ConstantTypes;

  /// <summary>
  /// wert vom DataType int16
  /// </summary>
  public class DataValueMatrix2DInt16 : DataValueMatrix2DBase<Int16>
  {
    /// <summary>
    /// Passes an empty name and a null array, so the instance starts with no element storage. The
    /// null literal selects the same three-argument base overload that the array constructor uses.
    /// </summary>
    public DataValueMatrix2DInt16() :
      base(EnumDataValueType.I16, string.Empty, null)
    {
    }

    /// <summary>
    /// Same as the parameterless form but with a caller-chosen name; the array is still null.
    /// </summary>
    public DataValueMatrix2DInt16(string name) :
      base(EnumDataValueType.I16, name, null)
    {
    }

    public DataValueMatrix2DInt16(string name, Int16[,] values) :
      base(EnumDataValueType.I16, name, values)
    {
    }

    /// <summary>
    /// Sizes are UInt16, so each requested dimension can be at most 65535.
    /// </summary>
    public DataValueMatrix2DInt16(string name, UInt16 sizeX, UInt16 sizeY) :
      base(EnumDataValueType.I16, name, sizeX, sizeY)
    {
    }
  }

  /// <summary>
  /// wert vom DataType uint16
  /// </summary>
  public class DataValueMatrix2DUInt16 : DataValueMatrix2DBase<UInt16>
  {
    /// <summary>
    /// Same pattern as the Int16 variant; only the U16 tag and the element type differ.
    /// </summary>
    public DataValueMatrix2DUInt16() :
      base(EnumDataValueType.U16, string.Empty, null)
    {
    }

    public DataValueMatrix2DUInt16(string name) :
      base(EnumDataValueType.U16, name, null)
    {
    }

    public DataValueMatrix2DUInt16(string name, UInt16[,] values) :
      base(EnumDataValueType.U16, name, values)
    {
    }

    public DataValueMatrix2DUInt16(string name, UInt16 sizeX, UInt16 sizeY) :
      base(EnumDataValueType.U16, name, sizeX, sizeY)
    {
    }
  }

  /// <summary>
  /// wert vom DataType uint32
  /// </summary>
  public class DataValueMatrix2DUInt32 : DataValueMatrix2DBase<UInt32>
  {
    /// <summary>
    /// Follows the same pattern, with the U32 tag and UInt32 elements.
    /// </summary>
    public DataValueMatrix2DUInt32() :
      base(EnumDataValueType.U32, string.Empty, null)
    {
    }

    public DataValueMatrix2DUInt32(string name) :
      base(EnumDataValueType.U32, name, null)
    {
    }

    public DataValueMatrix2DUInt32(string name, UInt32[,] values) :
      base(EnumDataValueType.U32, name, values)
    {
    }

    public DataValueMatrix2DUInt32(string name, UInt16 sizeX, UInt16 sizeY) :
      base(EnumDataValueType.U32, name, sizeX, sizeY)
    {
    }
  }

  /// <summary>
  /// wert vom DataType uint64
  /// </summary>
  public class DataValueMatrix2DUInt64 : DataValueMatrix2DBase<UInt64>
  {
    /// <summary>
    /// Follows the same pattern, with the U64 tag and UInt64 elements.
    /// </summary>
    public DataValueMatrix2DUInt64() :
      base(EnumDataValueType.U64, string.Empty, null)
    {
    }

    public DataValueMatrix2DUInt64(string name) :
      base(EnumDataValueType.U64, name, null)
    {
    }

    public DataValueMatrix2DUInt64(string name, UInt64[,] values) :
      base(EnumDataValueType.U64, name, values)
    {
    }

    public DataValueMatrix2DUInt64(string name, UInt16 sizeX, UInt16 sizeY) :
      base(EnumDataValueType.U64, name, sizeX, sizeY)
    {
    }
  }

  /// <summary>
  /// wert vom DataType single
  /// </summary>
  public class DataValueMatrix2DSingle : DataValueMatrix2DBase<Single>
  {
    /// <summary>
    /// Uses the Sgl tag for Single elements; the constructors match the other variants.
    /// </summary>
    public DataValueMatrix2DSingle() :
      base(EnumDataValueType.Sgl, string.Empty, null)
    {
    }

    public DataValueMatrix2DSingle(string name) :
      base(EnumDataValueType.Sgl, name, null)
    {
    }

    public DataValueMatrix2DSingle(string name, Single[,] values) :
      base(EnumDataValueType.Sgl, name, values)
    {
    }

    public DataValueMatrix2DSingle(string name, UInt16 sizeX, UInt16 sizeY) :
      base(EnumDataValueType.Sgl, name, sizeX, sizeY)
    {
    }
  }

}
