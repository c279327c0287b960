/*
 * Defines one concrete field type per element type. Each is a thin subclass of
 * DataValueFieldBase<T> that fixes the EnumDataValueType tag to match its generic argument. Every
 * class offers the same four constructors and passes them straight to the base, so storage,
 * conversion and comparison all come from that base class. When adding an element type, keep the
 * tag and the type argument in step, since nothing here checks that they agree.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV3.Constants.ConstantTypes;

namespace UniversalDataV3.Values
{

  /// <summary>
  /// Field of byte elements tagged EnumDataValueType.Byte; the same four-constructor pattern
  /// repeats for every class below.
  /// </summary>
  [Serializable]
  public class DataValueFieldByte : DataValueFieldBase<byte>
  {
    /// <summary>
    /// XmlSerializer can only create instances of a class that has a parameterless constructor, so
    /// this one supplies an empty name. The cast of null to byte[] makes the call bind to the base
    /// overload that takes an array of values.
    /// </summary>
    public DataValueFieldByte() : base(EnumDataValueType.Byte, string.Empty, (byte[])null) { }
    /// <summary>
    /// Same as the parameterless form, but with a caller-supplied name.
    /// </summary>
    public DataValueFieldByte(string name) : base(EnumDataValueType.Byte, name, (byte[])null) { }
    /// <summary>
    /// Hands the caller's array to the base together with the Byte tag.
    /// </summary>
    public DataValueFieldByte(string name, byte[] values) : base(EnumDataValueType.Byte, name, values) { }
    /// <summary>
    /// Takes a ushort element count instead of values, so counts above 65535 cannot be requested
    /// through this overload.
    /// </summary>
    public DataValueFieldByte(string name, ushort size) : base(EnumDataValueType.Byte, name, size) { }
  }

  [Serializable]
  public class DataValueFieldInt32 : DataValueFieldBase<int>
  {
    public DataValueFieldInt32() : base(EnumDataValueType.Int32, string.Empty, (int[])null) { }
    public DataValueFieldInt32(string name) : base(EnumDataValueType.Int32, name, (int[])null) { }
    public DataValueFieldInt32(string name, int[] values) : base(EnumDataValueType.Int32, name, values) { }
    public DataValueFieldInt32(string name, ushort size) : base(EnumDataValueType.Int32, name, size) { }
  }

  [Serializable]
  public class DataValueFieldInt64 : DataValueFieldBase<long>
  {
    public DataValueFieldInt64() : base(EnumDataValueType.Int64, string.Empty, (long[])null) { }
    public DataValueFieldInt64(string name) : base(EnumDataValueType.Int64, name, (long[])null) { }
    public DataValueFieldInt64(string name, long[] values) : base(EnumDataValueType.Int64, name, values) { }
    public DataValueFieldInt64(string name, ushort size) : base(EnumDataValueType.Int64, name, size) { }
  }

  [Serializable]
  public class DataValueFieldDouble : DataValueFieldBase<double>
  {
    public DataValueFieldDouble() : base(EnumDataValueType.Double, string.Empty, (double[])null) { }
    public DataValueFieldDouble(string name) : base(EnumDataValueType.Double, name, (double[])null) { }
    public DataValueFieldDouble(string name, double[] values) : base(EnumDataValueType.Double, name, values) { }
    public DataValueFieldDouble(string name, ushort size) : base(EnumDataValueType.Double, name, size) { }
  }

  /// <summary>
  /// String is the only reference-type element among these classes, and it is tagged
  /// EnumDataValueType.String.
  /// </summary>
  [Serializable]
  public class DataValueFieldString : DataValueFieldBase<string>
  {
    public DataValueFieldString() : base(EnumDataValueType.String, string.Empty, (string[])null) { }
    public DataValueFieldString(string name) : base(EnumDataValueType.String, name, (string[])null) { }
    public DataValueFieldString(string name, string[] values) : base(EnumDataValueType.String, name, values) { }
    public DataValueFieldString(string name, ushort size) : base(EnumDataValueType.String, name, size) { }
  }

  /// <summary>
  /// Int8 is paired with sbyte, the signed 8-bit type, whereas DataValueFieldByte uses the unsigned
  /// byte.
  /// </summary>
  [Serializable]
  public class DataValueFieldInt8 : DataValueFieldBase<sbyte>
  {
    public DataValueFieldInt8() : base(EnumDataValueType.Int8, string.Empty, (sbyte[])null) { }
    public DataValueFieldInt8(string name) : base(EnumDataValueType.Int8, name, (sbyte[])null) { }
    public DataValueFieldInt8(string name, sbyte[] values) : base(EnumDataValueType.Int8, name, values) { }
    public DataValueFieldInt8(string name, ushort size) : base(EnumDataValueType.Int8, name, size) { }
  }

  /// <summary>
  /// Int16 is the System name for short, so these signatures mean the same as writing short.
  /// </summary>
  [Serializable]
  public class DataValueFieldInt16 : DataValueFieldBase<Int16>
  {
    public DataValueFieldInt16() : base(EnumDataValueType.Int16, string.Empty, (Int16[])null) { }
    public DataValueFieldInt16(string name) : base(EnumDataValueType.Int16, name, (Int16[])null) { }
    public DataValueFieldInt16(string name, Int16[] values) : base(EnumDataValueType.Int16, name, values) { }
    public DataValueFieldInt16(string name, ushort size) : base(EnumDataValueType.Int16, name, size) { }
  }

  [Serializable]
  public class DataValueFieldUInt16 : DataValueFieldBase<UInt16>
  {
    public DataValueFieldUInt16() : base(EnumDataValueType.UInt16, string.Empty, (UInt16[])null) { }
    public DataValueFieldUInt16(string name) : base(EnumDataValueType.UInt16, name, (UInt16[])null) { }
    public DataValueFieldUInt16(string name, UInt16[] values) : base(EnumDataValueType.UInt16, name, values) { }
    public DataValueFieldUInt16(string name, ushort size) : base(EnumDataValueType.UInt16, name, size) { }
  }

  [Serializable]
  public class DataValueFieldUInt32 : DataValueFieldBase<UInt32>
  {
    public DataValueFieldUInt32() : base(EnumDataValueType.UInt32, string.Empty, (UInt32[])null) { }
    public DataValueFieldUInt32(string name) : base(EnumDataValueType.UInt32, name, (UInt32[])null) { }
    public DataValueFieldUInt32(string name, UInt32[] values) : base(EnumDataValueType.UInt32, name, values) { }
    public DataValueFieldUInt32(string name, ushort size) : base(EnumDataValueType.UInt32, name, size) { }
  }

  [Serializable]
  public class DataValueFieldUInt64 : DataValueFieldBase<UInt64>
  {
    public DataValueFieldUInt64() : base(EnumDataValueType.UInt64, string.Empty, (UInt64[])null) { }
    public DataValueFieldUInt64(string name) : base(EnumDataValueType.UInt64, name, (UInt64[])null) { }
    public DataValueFieldUInt64(string name, UInt64[] values) : base(EnumDataValueType.UInt64, name, values) { }
    public DataValueFieldUInt64(string name, ushort size) : base(EnumDataValueType.UInt64, name, size) { }
  }

  /// <summary>
  /// Single and float are the same CLR type, so the float[] parameters match the Single type
  /// argument.
  /// </summary>
  [Serializable]
  public class DataValueFieldSingle : DataValueFieldBase<Single>
  {
    public DataValueFieldSingle() : base(EnumDataValueType.Single, string.Empty, (float[])null) { }
    public DataValueFieldSingle(string name) : base(EnumDataValueType.Single, name, (float[])null) { }
    public DataValueFieldSingle(string name, float[] values) : base(EnumDataValueType.Single, name, values) { }
    public DataValueFieldSingle(string name, ushort size) : base(EnumDataValueType.Single, name, size) { }
  }
}
