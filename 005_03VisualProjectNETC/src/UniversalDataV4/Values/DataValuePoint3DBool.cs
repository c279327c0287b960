/*
 * Defines the concrete 3D point value types, one per element type: bool, byte, Int32, Int64,
 * double, string, sbyte, Int16, UInt16, uint, UInt64 and Single. Each one passes its own type tag
 * and zero, false or empty-string defaults to DataValuePoint3DBase<T>, which stores the
 * coordinates and handles XML and conversion. Each Clone calls the class's own copy constructor,
 * which runs the base CopyTo. The copy therefore has the same concrete type and T, and the cast
 * inside CopyTo succeeds.
 */
using System;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.Others;

namespace UniversalDataV4.Values
{
    /// <summary>
    /// Tags coordinates as Bol; ValueAsDouble turns true into 1.0 and false into 0.0.
    /// </summary>
    public class DataValuePoint3DBool : DataValuePoint3DBase<bool>
    {
        /// <summary>
        /// An unnamed point gets string.Empty as its name and false for all three coordinates.
        /// </summary>
        public DataValuePoint3DBool() : base(ConstantTypes.EnumDataValueType.Bol, string.Empty, false, false, false)
        {
        }
        public DataValuePoint3DBool(string name) : base(ConstantTypes.EnumDataValueType.Bol, name, false, false, false)
        {
        }
        public DataValuePoint3DBool(
            string name,
            bool valueX,
            bool valueY,
            bool valueZ) : base(ConstantTypes.EnumDataValueType.Bol, name, valueX, valueY, valueZ)
        {
        }
        /// <summary>
        /// Used by Clone; it hands source to the base copy constructor, which fills this instance
        /// through source.CopyTo.
        /// </summary>
        public DataValuePoint3DBool(DataValuePoint3DBool source) : base(source)
        {
        }
        /// <summary>
        /// Builds the copy through the copy constructor rather than a factory, so the result is a
        /// DataValuePoint3DBool carrying the coordinates CopyTo transfers.
        /// </summary>
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DBool(this);
        }
    }

    /// <summary>
    /// Tags coordinates as Byt, so each one lies in 0 to 255; the int literal 0 in the constructors
    /// converts to byte because it is a constant in range.
    /// </summary>
    public class DataValuePoint3DByte : DataValuePoint3DBase<byte>
    {
        public DataValuePoint3DByte() : base(ConstantTypes.EnumDataValueType.Byt, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DByte(string name) : base(ConstantTypes.EnumDataValueType.Byt, name, 0, 0, 0)
        {
        }
        /// <summary>
        /// Takes byte arguments, so callers holding ints must cast; in an unchecked context
        /// (byte)300 wraps to 44.
        /// </summary>
        public DataValuePoint3DByte(
            string name,
            byte valueX,
            byte valueY,
            byte valueZ) : base(ConstantTypes.EnumDataValueType.Byt, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DByte(DataValuePoint3DByte source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DByte(this);
        }
    }

    /// <summary>
    /// Tags coordinates as I32; ValueAsDouble is exact for every Int32 value because double holds
    /// integers up to 2^53 exactly.
    /// </summary>
    public class DataValuePoint3DInt32 : DataValuePoint3DBase<Int32>
    {
        public DataValuePoint3DInt32() : base(ConstantTypes.EnumDataValueType.I32, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt32(string name) : base(ConstantTypes.EnumDataValueType.I32, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt32(
            string name,
            Int32 valueX,
            Int32 valueY,
            Int32 valueZ) : base(ConstantTypes.EnumDataValueType.I32, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DInt32(DataValuePoint3DInt32 source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DInt32(this);
        }
    }

    /// <summary>
    /// Tags coordinates as I64; ValueAsDouble rounds values beyond 2^53, e.g. 9007199254740993
    /// comes back as 9007199254740992.
    /// </summary>
    public class DataValuePoint3DInt64 : DataValuePoint3DBase<Int64>
    {
        public DataValuePoint3DInt64() : base(ConstantTypes.EnumDataValueType.I64, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt64(string name) : base(ConstantTypes.EnumDataValueType.I64, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt64(
            string name,
            Int64 valueX,
            Int64 valueY,
            Int64 valueZ) : base(ConstantTypes.EnumDataValueType.I64, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DInt64(DataValuePoint3DInt64 source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DInt64(this);
        }
    }

    /// <summary>
    /// Tags coordinates as Dbl; ValueAsDouble returns the stored value unchanged.
    /// </summary>
    public class DataValuePoint3DDouble : DataValuePoint3DBase<double>
    {
        /// <summary>
        /// The int literal 0 converts implicitly to 0.0 for each coordinate.
        /// </summary>
        public DataValuePoint3DDouble() : base(ConstantTypes.EnumDataValueType.Dbl, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DDouble(string name) : base(ConstantTypes.EnumDataValueType.Dbl, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DDouble(
            string name,
            double valueX,
            double valueY,
            double valueZ) : base(ConstantTypes.EnumDataValueType.Dbl, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DDouble(DataValuePoint3DDouble source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DDouble(this);
        }
    }

    /// <summary>
    /// Tags coordinates as Str and defaults them to string.Empty, not null. ValueAsDouble parses
    /// the text, so the empty default or any non-numeric coordinate throws FormatException, while
    /// "2.5" yields 2.5 under a culture that uses a dot as the decimal separator.
    /// </summary>
    public class DataValuePoint3DString : DataValuePoint3DBase<string>
    {
        public DataValuePoint3DString() : base(ConstantTypes.EnumDataValueType.Str, string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }
        public DataValuePoint3DString(string name) : base(ConstantTypes.EnumDataValueType.Str, name, string.Empty, string.Empty, string.Empty)
        {
        }
        public DataValuePoint3DString(
            string name,
            string valueX,
            string valueY,
            string valueZ) : base(ConstantTypes.EnumDataValueType.Str, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DString(DataValuePoint3DString source) : base(source)
        {
        }
        /// <summary>
        /// CopyTo copies the string references, which is enough because strings are immutable.
        /// </summary>
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DString(this);
        }
    }

    /// <summary>
    /// Tags coordinates as I8 with sbyte storage, so each one lies in -128 to 127.
    /// </summary>
    public class DataValuePoint3DInt8: DataValuePoint3DBase<sbyte>
    {
        public DataValuePoint3DInt8() : base(ConstantTypes.EnumDataValueType.I8, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt8(string name) : base(ConstantTypes.EnumDataValueType.I8, name, 0, 0, 0)
        {
        }
        /// <summary>
        /// Takes sbyte arguments; in an unchecked context (sbyte)200 becomes -56.
        /// </summary>
        public DataValuePoint3DInt8(
            string name,
            sbyte valueX,
            sbyte valueY,
            sbyte valueZ) : base(ConstantTypes.EnumDataValueType.I8, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DInt8(DataValuePoint3DInt8 source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DInt8(this);
        }
    }

    /// <summary>
    /// Tags coordinates as I16, range -32768 to 32767.
    /// </summary>
    public class DataValuePoint3DInt16: DataValuePoint3DBase<Int16>
    {
        public DataValuePoint3DInt16() : base(ConstantTypes.EnumDataValueType.I16, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt16(string name) : base(ConstantTypes.EnumDataValueType.I16, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DInt16(
            string name,
            Int16 valueX,
            Int16 valueY,
            Int16 valueZ) : base(ConstantTypes.EnumDataValueType.I16, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DInt16(DataValuePoint3DInt16 source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DInt16(this);
        }
    }

    /// <summary>
    /// Tags coordinates as U16, range 0 to 65535; the int literal 0 converts implicitly as an
    /// in-range constant.
    /// </summary>
    public class DataValuePoint3DUInt16: DataValuePoint3DBase<UInt16>
    {
        public DataValuePoint3DUInt16() : base(ConstantTypes.EnumDataValueType.U16, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DUInt16(string name) : base(ConstantTypes.EnumDataValueType.U16, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DUInt16(
            string name,
            UInt16 valueX,
            UInt16 valueY,
            UInt16 valueZ) : base(ConstantTypes.EnumDataValueType.U16, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DUInt16(DataValuePoint3DUInt16 source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DUInt16(this);
        }
    }

    /// <summary>
    /// Tags coordinates as U32 with uint storage, range 0 to 4294967295; ValueAsDouble is exact
    /// across that whole range.
    /// </summary>
    public class DataValuePoint3DUInt32: DataValuePoint3DBase<uint>
    {
        public DataValuePoint3DUInt32() : base(ConstantTypes.EnumDataValueType.U32, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DUInt32(string name) : base(ConstantTypes.EnumDataValueType.U32, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DUInt32(
            string name,
            uint valueX,
            uint valueY,
            uint valueZ) : base(ConstantTypes.EnumDataValueType.U32, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DUInt32(DataValuePoint3DUInt32 source) : base(source)
        {
        }
        /// <summary>
        /// Clone goes through DataValuePoint3DUInt32's own copy constructor, so the cast to
        /// DataValuePoint3DBase&lt;uint&gt; in CopyTo matches.
        /// </summary>
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DUInt32(this);
        }
    }

    /// <summary>
    /// Tags coordinates as U64; ValueAsDouble rounds above 2^53, so UInt64.MaxValue reads back as
    /// 18446744073709551616.0.
    /// </summary>
    public class DataValuePoint3DUInt64 : DataValuePoint3DBase<UInt64>
    {
        public DataValuePoint3DUInt64() : base(ConstantTypes.EnumDataValueType.U64, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DUInt64(string name) : base(ConstantTypes.EnumDataValueType.U64, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DUInt64(
            string name,
            UInt64 valueX,
            UInt64 valueY,
            UInt64 valueZ) : base(ConstantTypes.EnumDataValueType.U64, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DUInt64(DataValuePoint3DUInt64 source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DUInt64(this);
        }
    }

    /// <summary>
    /// Tags coordinates as Sgl; ValueAsDouble widens exactly, so a stored 0.1f reads back as about
    /// 0.10000000149, not 0.1.
    /// </summary>
    public class DataValuePoint3DSingle : DataValuePoint3DBase<Single>
    {
        /// <summary>
        /// The int literal 0 converts implicitly to 0f for each coordinate.
        /// </summary>
        public DataValuePoint3DSingle() : base(ConstantTypes.EnumDataValueType.Sgl, string.Empty, 0, 0, 0)
        {
        }
        public DataValuePoint3DSingle(string name) : base(ConstantTypes.EnumDataValueType.Sgl, name, 0, 0, 0)
        {
        }
        public DataValuePoint3DSingle(
            string name,
            Single valueX,
            Single valueY,
            Single valueZ) : base(ConstantTypes.EnumDataValueType.Sgl, name, valueX, valueY, valueZ)
        {
        }
        public DataValuePoint3DSingle(DataValuePoint3DSingle source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint3DSingle(this);
        }
    }
}
