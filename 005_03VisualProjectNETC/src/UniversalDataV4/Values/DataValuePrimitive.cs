/*
 * Provides single-value (primitive) data values. The non-generic base ORs the Prm flag into the
 * value type, and DataValuePrimitiveBase<T> stores one value of type T. InitExt registers that
 * value as the converter entry V, which the ValueXml attribute reads and writes, and the typed
 * Value setter raises the inherited change flag. The concrete classes set a type tag and a default
 * and add copy constructors. None of them overrides Clone, so their copies come from
 * TableOfClasses.GetInstance followed by CopyTo.
 */
using System;
using System.Collections.Generic;

using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Others;

using System.Xml.Serialization;

namespace UniversalDataV4.Values
{
    /// <summary>
    /// Both constructors that take a type OR it with Prm, so I32 becomes Prm | I32.
    /// </summary>
    public abstract class DataValuePrimitiveBase : DataValueExtBase
    {
        public DataValuePrimitiveBase() : base(ConstantTypes.EnumDataValueType.Prm)
        {
        }
        public DataValuePrimitiveBase(ConstantTypes.EnumDataValueType valueType) : 
            base(ConstantTypes.EnumDataValueType.Prm | valueType)
        {
        }
        public DataValuePrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name) :
            base(ConstantTypes.EnumDataValueType.Prm | valueType, name)
        {
        }
        public DataValuePrimitiveBase(DataValuePrimitiveBase source)
        {
            source.CopyTo(this);
        }
        public override void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);
        }
    }

    /// <summary>
    /// Not abstract, unlike the non-generic base. Its parameterless constructor leaves the tag at
    /// plain Prm and the value at default(T).
    /// </summary>
    public class DataValuePrimitiveBase<T> : DataValuePrimitiveBase
    {
        /// <summary>
        /// The single stored value, read by Value, by ValueXml through the V entry, by CopyTo and
        /// by ValueAsDouble.
        /// </summary>
        protected T value;

        public DataValuePrimitiveBase()
        {
        }
        public DataValuePrimitiveBase(ConstantTypes.EnumDataValueType valueType) :
            base(valueType)
        {
        }
        public DataValuePrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name) :
            base(valueType, name)
        {
        }
        public DataValuePrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name, T value) :
            base(valueType, name)
        {
            this.value = value;
        }
        /// <summary>
        /// The implicit base constructor tags the value as Prm first; source.CopyTo then overwrites
        /// the base state it copies and the value.
        /// </summary>
        public DataValuePrimitiveBase(DataValuePrimitiveBase<T> source)
        {
            source.CopyTo(this);
        }

        /// <summary>
        /// Registers one converter entry named V whose delegates close over value. The setter casts
        /// the object to T, so a boxed value of another type, e.g. an int when T is double, throws
        /// InvalidCastException.
        /// </summary>
        protected override void InitExt()
        {
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo(){
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "V",
                    type = typeof(T),
                    delegateGetValue = ()=>value,
                    delegateSetValue = (valueObj) => value = (T)valueObj,
                },
            };
        }
        /// <summary>
        /// Kept out of XML, which carries the value as the V attribute through ValueXml.
        /// </summary>
        [XmlIgnore]
        public T Value
        {
            get { return value; }
            // Sets the inherited change flag on every assignment, even when the new value equals
            // the old one.
            set { this.value = value; change = true; }
        }
        [XmlAttribute("V")]
        public string ValueXml
        {
            get
            {
                string valueOut;
                // Looks up the converter entry V and formats it in the XmlSmall format for the
                // attribute.
                ValueToString("V", out valueOut, DataConvert.EnumStringFormat.XmlSmall);
                return valueOut;
            }
            set
            {
                // Parses the attribute text into value through the V entry.
                ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        public override void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);
            // A target with another element type fails the cast. The exception is shown through
            // DataExceptions.MessageDialog and not rethrown, which leaves the target's base part
            // copied but its value unchanged.
            try
            {
                ((DataValuePrimitiveBase<T>)target).value = this.value;
            }
            catch (Exception e)
            {
                DataExceptions.MessageDialog(e.ToString(), "DataValuePrimitiveBase<T> [public override void CopyTo(DataValueExtBase target)]");
            }
        }

        public override DataValueExtBase Clone()
        {
            // Creates a fresh instance from the stored type tag and userIdent, then fills it with
            // CopyTo, so the copy's concrete type is whatever GetInstance returns for that tag.
            DataValueExtBase result = TableOfClasses.GetInstance(this.dataValueType, this.userIdent);
            this.CopyTo(result);
            return result;
        }

        public override double ValueAsDouble()
        {
            return System.Convert.ToDouble(value);
        }

        public override double ValueAsDouble(int index)
        {
            // Ignores index and returns the single value for any index, e.g. index 5 gives the
            // same result as index 0; the 3D points instead return double.MaxValue out of range.
            return ValueAsDouble();
        }
    }

    /// <summary>
    /// Tag Bol. The parameterless and name-only constructors chain to this(name, false), so an
    /// unnamed value gets string.Empty as its name.
    /// </summary>
    public class DataValuePrimitiveBool : DataValuePrimitiveBase<bool>
    {
        public DataValuePrimitiveBool() : this(string.Empty, false)
        {
        }
        public DataValuePrimitiveBool(string name) : this(name, false)
        {
        }
        public DataValuePrimitiveBool(string name, bool value) :
            base(ConstantTypes.EnumDataValueType.Bol, name, value)
        {
        }
        public DataValuePrimitiveBool(DataValuePrimitiveBool source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag Byt; the literal 0 passed to this(name, 0) converts to byte as an in-range constant.
    /// </summary>
    public class DataValuePrimitiveByte : DataValuePrimitiveBase<byte>
    {
        public DataValuePrimitiveByte() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveByte(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveByte(string name, byte value) :
            base(ConstantTypes.EnumDataValueType.Byt, name, value)
        {
        }
        public DataValuePrimitiveByte(DataValuePrimitiveByte source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag I32; the parameterless constructor yields name string.Empty and value 0.
    /// </summary>
    public class DataValuePrimitiveInt32 : DataValuePrimitiveBase<Int32>
    {
        public DataValuePrimitiveInt32() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveInt32(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveInt32(string name, Int32 value) :  
            base(ConstantTypes.EnumDataValueType.I32,  name, value)
        {
        }
        public DataValuePrimitiveInt32(DataValuePrimitiveInt32 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag I64; ValueAsDouble rounds above 2^53, e.g. 9007199254740993 gives 9007199254740992.
    /// </summary>
    public class DataValuePrimitiveInt64 : DataValuePrimitiveBase<Int64>
    {
        public DataValuePrimitiveInt64() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveInt64(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveInt64(string name, Int64 value) : 
            base(ConstantTypes.EnumDataValueType.I64, name, value)
        {
        }
        public DataValuePrimitiveInt64(DataValuePrimitiveInt64 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag Dbl; ValueAsDouble returns the stored double unchanged.
    /// </summary>
    public class DataValuePrimitiveDouble : DataValuePrimitiveBase<double>
    {
        public DataValuePrimitiveDouble() : this(string.Empty, 0.0)
        {
        }
        public DataValuePrimitiveDouble(string name) : this(name, 0.0)
        {
        }
        public DataValuePrimitiveDouble(string name, double value) :
            base(ConstantTypes.EnumDataValueType.Dbl, name, value)
        {
        }
        public DataValuePrimitiveDouble(DataValuePrimitiveDouble source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag Str with string.Empty as the default, so ValueAsDouble on a fresh instance throws
    /// FormatException.
    /// </summary>
    public class DataValuePrimitiveString : DataValuePrimitiveBase<string>
    {
        public DataValuePrimitiveString()
            : this(string.Empty, string.Empty)
        {
        }
        public DataValuePrimitiveString(string name)
            : this(name, string.Empty)
        {
        }
        public DataValuePrimitiveString(string name, string value)
            : base(ConstantTypes.EnumDataValueType.Str, name, value)
        {
        }
        public DataValuePrimitiveString(DataValuePrimitiveString source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag Prc over double storage, but the value constructor takes float, so the input is widened:
    /// 12.3f is stored as about 12.300000190734863. Callers holding a double must cast it down or
    /// set Value afterwards.
    /// </summary>
    public class DataValuePrimitivePercents : DataValuePrimitiveBase<double>
    {
        public DataValuePrimitivePercents()
            : this(string.Empty, 0.0f)
        {
        }
        public DataValuePrimitivePercents(string name)
            : this(name, 0.0f)
        {
        }
        public DataValuePrimitivePercents(string name, float value)
            : base(ConstantTypes.EnumDataValueType.Prc, name, value)
        {
        }
        public DataValuePrimitivePercents(DataValuePrimitivePercents source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag I8 with sbyte storage, range -128 to 127.
    /// </summary>
    public class DataValuePrimitiveInt8 : DataValuePrimitiveBase<sbyte>
    {
        public DataValuePrimitiveInt8() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveInt8(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveInt8(string name, sbyte value) :
            base(ConstantTypes.EnumDataValueType.I8, name, value)
        {
        }
        public DataValuePrimitiveInt8(DataValuePrimitiveInt8 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag I16, range -32768 to 32767.
    /// </summary>
    public class DataValuePrimitiveInt16 : DataValuePrimitiveBase<Int16>
    {
        public DataValuePrimitiveInt16() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveInt16(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveInt16(string name, Int16 value) :
            base(ConstantTypes.EnumDataValueType.I16, name, value)
        {
        }
        public DataValuePrimitiveInt16(DataValuePrimitiveInt16 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag U16, range 0 to 65535.
    /// </summary>
    public class DataValuePrimitiveUInt16 : DataValuePrimitiveBase<UInt16>
    {
        public DataValuePrimitiveUInt16() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveUInt16(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveUInt16(string name, UInt16 value) : 
            base(ConstantTypes.EnumDataValueType.U16, name, value)
        {
        }
        public DataValuePrimitiveUInt16(DataValuePrimitiveUInt16 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag U32, range 0 to 4294967295, all exact through ValueAsDouble.
    /// </summary>
    public class DataValuePrimitiveUInt32 : DataValuePrimitiveBase<UInt32>
    {
        public DataValuePrimitiveUInt32() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveUInt32(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveUInt32(string name, UInt32 value) :
            base(ConstantTypes.EnumDataValueType.U32, name, value)
        {
        }
        public DataValuePrimitiveUInt32(DataValuePrimitiveUInt32 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag U64; ValueAsDouble rounds large values, e.g. UInt64.MaxValue gives
    /// 18446744073709551616.0.
    /// </summary>
    public class DataValuePrimitiveUInt64 : DataValuePrimitiveBase<UInt64>
    {
        public DataValuePrimitiveUInt64() : this(string.Empty, 0)
        {
        }
        public DataValuePrimitiveUInt64(string name) : this(name, 0)
        {
        }
        public DataValuePrimitiveUInt64(string name, UInt64 value) :
            base(ConstantTypes.EnumDataValueType.U64, name, value)
        {
        }
        public DataValuePrimitiveUInt64(DataValuePrimitiveUInt64 source) : base(source)
        {
        }
    }

    /// <summary>
    /// Tag Sgl; ValueAsDouble widens exactly, so a stored 0.1f returns about 0.10000000149.
    /// </summary>
    public class DataValuePrimitiveSingle : DataValuePrimitiveBase<Single>
    {
        public DataValuePrimitiveSingle() : this(string.Empty, 0.0f)
        {
        }
        public DataValuePrimitiveSingle(string name) : this(name , 0.0f)
        {
        }
        public DataValuePrimitiveSingle(string name, Single value) : 
            base(ConstantTypes.EnumDataValueType.Sgl, name, value)
        {
        }
        public DataValuePrimitiveSingle(DataValuePrimitiveSingle source) : base(source)
        {
        }
    }
}
