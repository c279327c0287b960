/*
 * Defines two-dimensional point values with an X and a Y component. The layers are a non-generic
 * base, a generic base holding the two components, and one concrete class per element type. The
 * generic base registers two ConvertInfo entries named Vx and Vy whose delegates read and write
 * the fields. The XML string properties pass those same names to ValueFromString and
 * ValueToString, so the names must stay in step. Each copy constructor lets the source write into
 * the new object through CopyTo, and every Clone builds its copy with the copy constructor.
 */
namespace UniversalDataV4.Values
{
  using System;
  using System.Collections.Generic;

  using System.Xml.Serialization;

  using UniversalDataV4.Convert;
  using static UniversalDataV4.Constants.ConstantTypes;
  
  /// <summary>
  /// Basismodell für Points als leere Hülle
  /// </summary>
  public abstract class DataValuePoint2DBase : DataValueExtBase
  {
    /// <summary>
    /// Tags only Pnt2D, with no element flag and no name. The generic copy constructor reaches this
    /// constructor through its implicit base call before CopyTo overwrites the state.
    /// </summary>
    public DataValuePoint2DBase() :
      base(EnumDataValueType.Pnt2D)
    { 
    }

    public DataValuePoint2DBase(EnumDataValueType valueType, string name) :
      base(EnumDataValueType.Pnt2D | valueType, name)
    { 
    }

    /// <summary>
    /// Calls the virtual CopyTo on the source, so the most derived override runs and fills this
    /// new, still-empty instance.
    /// </summary>
    public DataValuePoint2DBase(DataValuePoint2DBase source)
    {
      source.CopyTo(this);
    }

    /// <summary>
    /// Only forwards to the inherited copy; the generic override chains through here to reach it.
    /// </summary>
    public override void CopyTo(DataValueExtBase target)
    {
      base.CopyTo(target);
    }    
  }

  /// <summary>
  /// 2dim Punkt
  /// </summary>
  public abstract class DataValuePoint2DBase<T> : DataValuePoint2DBase
  {
    /// <summary>
    /// Component values, written by the constructors, CopyTo, the typed properties and the
    /// ConvertInfo setter delegates.
    /// </summary>
    protected T valueX;
    protected T valueY;

    /// <summary>
    /// Leaves the element flag as None, so the tag is Pnt2D alone and both components are
    /// default(T).
    /// </summary>
    public DataValuePoint2DBase() :
      base(EnumDataValueType.None, string.Empty)
    { 
    }

    public DataValuePoint2DBase(EnumDataValueType valueType, string name) :
      base(valueType, name)
    {
    }

    public DataValuePoint2DBase(EnumDataValueType valueType, string name, T valueX, T valueY) :
      base(valueType, name)
    {
      this.valueX = valueX;
      this.valueY = valueY;
    }

    /// <summary>
    /// Runs the parameterless chain first, then lets the source copy its inherited state and
    /// components in. A source of another T fails the cast inside CopyTo.
    /// </summary>
    public DataValuePoint2DBase(DataValuePoint2DBase<T> source)
    {
      source.CopyTo(this);
    }

    protected override void InitExt()
    {
      // Index 0 describes X and index 1 describes Y, under the names Vx and Vy. The delegates
      // capture this instance, so they read and write its live fields.
      base.converInfos = new ConvertInfo[2]
        {
          new ConvertInfo()
          {
            dataType = ConvertInfo.EnumValueType.Value,
            nameValue = "Vx",
            type = typeof(T),
            delegateGetValue = delegate()
            {
              return this.valueX;
            },
            delegateSetValue = delegate(object valueObj)
            {
              // The unboxing cast needs exactly T: a boxed int passed to a point of Int64 throws
              // InvalidCastException. Unlike the ValueX setter, this path does not set change.
              this.valueX = (T)valueObj;
            }
          },
          new ConvertInfo()
          {
            dataType = ConvertInfo.EnumValueType.Value,
            nameValue = "Vy",
            type = typeof(T),
            delegateGetValue = delegate()
            {
              return this.valueY;
            },
            delegateSetValue = delegate(object valueObj)
            {
              this.valueY = (T)valueObj;
            }
          }
        };
    }

    /// <summary>
    /// Hidden from XmlSerializer; the string attribute Vx below carries this component instead.
    /// </summary>
    [XmlIgnore]
    public T ValueX
    {
      get { return this.valueX; }
      set 
      { 
        this.valueX = value;
        // Marks the object as changed. CopyTo and the ConvertInfo setters write the fields without
        // going through this setter.
        this.change = true;
      }
    }

    [XmlIgnore]
    public T ValueY
    {
      get { return this.valueY; }
      set 
      {
        this.valueY = value;
        this.change = true;
      }
    }

    /// <summary>
    /// Zuweisung für das direkte Dataset setzen des Wertes
    /// </summary>
    [XmlAttribute("Vx")]
    public string ValueXXml
    {
      set
      {
        // Parses through the Vx entry registered in InitExt, using the XmlSmall format.
        this.ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall);
      }
      get
      {
        string retValue = null;
        // Formats X through the same Vx entry and XmlSmall format, so writing and reading use one
        // rule.
        this.ValueToString("Vx", out retValue, DataConvert.EnumStringFormat.XmlSmall);
        return retValue;
      }
    }

    /// <summary>
    /// Zuweisung für das direkte Dataset setzen des Wertes
    /// </summary>
    [XmlAttribute("Vy")]
    public string ValueYXml
    {
      set
      {
        // Same as ValueXXml, but routed through the Vy entry.
        this.ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall);
      }
      get
      {
        string retValue = null;
        this.ValueToString("Vy", out retValue, DataConvert.EnumStringFormat.XmlSmall);
        return retValue;
      }
    }
    
    public override void CopyTo(DataValueExtBase target)
    {            
      base.CopyTo(target);

      // Throws InvalidCastException when the target is a point of another element type or not this
      // kind of point, and base.CopyTo has already run by then.
      DataValuePoint2DBase<T> targetTyped = (DataValuePoint2DBase<T>)target;

      // Components are assigned directly, bypassing the property setters that set change. String
      // components are shared references, which strings allow because they are immutable.
      targetTyped.valueX = this.valueX;
      targetTyped.valueY = this.valueY;
    }

    public override double ValueAsDouble(int index)
    {
      switch (index)
      {
        case 0:
          return Convert.ToDouble(this.valueX);
        case 1:
          return Convert.ToDouble(this.valueY);
      }

      return double.MaxValue;
    }

    public override string ToString()
    {
      // X = 3 and Y = 4 give "X =3, ValueY = 4"; the name and the type are not included.
      return "X =" + this.valueX + ", ValueY = " + this.ValueY;
    }
  }

  /// <summary>
  /// wert vom DataType bool
  /// </summary>
  public class DataValuePoint2DBool : DataValuePoint2DBase<bool>
  {
    /// <summary>
    /// Both components start false.
    /// </summary>
    public DataValuePoint2DBool() :
      base(EnumDataValueType.Bol, string.Empty, false, false)
    {
    }

    public DataValuePoint2DBool(string name) :
      base(EnumDataValueType.Bol, name, false, false)
    {
    }

    public DataValuePoint2DBool(string name, bool valueX, bool valueY) :
      base(EnumDataValueType.Bol, name, valueX, valueY)
    {
    }

    public DataValuePoint2DBool(DataValuePoint2DBool source) :
      base(source)
    {
    }

    /// <summary>
    /// Builds the copy through the copy constructor, which routes through CopyTo, so inherited
    /// state and both components are copied.
    /// </summary>
    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DBool(this);
    }
  }

  /// <summary>
  /// wert vom DataType byte
  /// </summary>
  public class DataValuePoint2DByte : DataValuePoint2DBase<byte>
  {
    /// <summary>
    /// The int literal 0 converts to byte because it is a constant in range.
    /// </summary>
    public DataValuePoint2DByte() :
      base(EnumDataValueType.Byt, string.Empty, 0, 0)
    {
    }

    public DataValuePoint2DByte(string name) :
      base(EnumDataValueType.Byt, name, 0, 0)
    {
    }

    public DataValuePoint2DByte(string name, byte valueX, byte valueY) :
      base(EnumDataValueType.Byt, name, valueX, valueY)
    {
    }

    public DataValuePoint2DByte(DataValuePoint2DByte source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DByte(this);
    }
  }

  /// <summary>
  /// wert vom DataType int32
  /// </summary>
  public class DataValuePoint2DInt32 : DataValuePoint2DBase<Int32>
  {
    public DataValuePoint2DInt32() :
      base(EnumDataValueType.I32, string.Empty, 0, 0)
    {
    }

    public DataValuePoint2DInt32(string name) :
      base(EnumDataValueType.I32, name, 0, 0)
    {
    }

    public DataValuePoint2DInt32(string name, int valueX, int valueY) :
      base(EnumDataValueType.I32, name, valueX, valueY)
    {
    }

    public DataValuePoint2DInt32(DataValuePoint2DInt32 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DInt32(this);
    }
  }

  /// <summary>
  /// wert vom DataType int64
  /// </summary>
  public class DataValuePoint2DInt64 : DataValuePoint2DBase<Int64>
  {
    /// <summary>
    /// Uses long literals for the zero components.
    /// </summary>
    public DataValuePoint2DInt64() :
      base(EnumDataValueType.I64, string.Empty, 0L, 0L)
    {
    }

    public DataValuePoint2DInt64(string name) :
      base(EnumDataValueType.I64, name, 0L, 0L)
    {
    }

    public DataValuePoint2DInt64(string name, Int64 valueX, Int64 valueY) :
      base(EnumDataValueType.I64, name, valueX, valueY)
    {
    }

    public DataValuePoint2DInt64(DataValuePoint2DInt64 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DInt64(this);
    }
  }

  /// <summary>
  /// wert vom DataType double
  /// </summary>
  public class DataValuePoint2DDouble : DataValuePoint2DBase<Double>
  {
    public DataValuePoint2DDouble() :
      base(EnumDataValueType.Dbl, string.Empty, 0.0, 0.0)
    {
    }

    public DataValuePoint2DDouble(string name) :
      base(EnumDataValueType.Dbl, name, 0.0, 0.0)
    {
    }

    public DataValuePoint2DDouble(string name, double valueX, double valueY) :
      base(EnumDataValueType.Dbl, name, valueX, valueY)
    {
    }

    public DataValuePoint2DDouble(DataValuePoint2DDouble source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DDouble(this);
    }
  }

  /// <summary>
  /// wert vom DataType string
  /// </summary>
  public class DataValuePoint2DString : DataValuePoint2DBase<string>
  {
    /// <summary>
    /// String points start with empty strings rather than null, so ToString shows empty components.
    /// </summary>
    public DataValuePoint2DString() :
      base(EnumDataValueType.Str, string.Empty, string.Empty, string.Empty)
    {
    }

    public DataValuePoint2DString(string name) :
      base(EnumDataValueType.Str, name, string.Empty, string.Empty)
    {
    }

    public DataValuePoint2DString(string name, string valueX, string valueY) :
      base(EnumDataValueType.Str, name, valueX, valueY)
    {
    }

    public DataValuePoint2DString(DataValuePoint2DString source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DString(this);
    }
  }

  /// <summary>
  /// wert vom DataType int8
  /// </summary>
  public class DataValuePoint2DInt8 : DataValuePoint2DBase<sbyte>
  {
    /// <summary>
    /// The casts make the zero arguments sbyte to match T.
    /// </summary>
    public DataValuePoint2DInt8() :
      base(EnumDataValueType.I8, string.Empty, (sbyte)0, (sbyte)0)
    {
    }

    public DataValuePoint2DInt8(string name) :
      base(EnumDataValueType.I8, name, (sbyte)0, (sbyte)0)
    {
    }

    public DataValuePoint2DInt8(string name, sbyte valueX, sbyte valueY) :
      base(EnumDataValueType.I8, name, valueX, valueY)
    {
    }

    public DataValuePoint2DInt8(DataValuePoint2DInt8 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DInt8(this);
    }
  }

  /// <summary>
  /// wert vom DataType int16
  /// </summary>
  public class DataValuePoint2DInt16 : DataValuePoint2DBase<Int16>
  {
    public DataValuePoint2DInt16() :
      base(EnumDataValueType.I16, string.Empty, (Int16)0, (Int16)0)
    {
    }

    public DataValuePoint2DInt16(string name) :
      base(EnumDataValueType.I16, name, (Int16)0, (Int16)0)
    {
    }

    public DataValuePoint2DInt16(string name, Int16 valueX, Int16 valueY) :
      base(EnumDataValueType.I16, name, valueX, valueY)
    {
    }

    public DataValuePoint2DInt16(DataValuePoint2DInt16 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DInt16(this);
    }
  }

  /// <summary>
  /// wert vom DataType uint16
  /// </summary>
  public class DataValuePoint2DUInt16 : DataValuePoint2DBase<UInt16>
  {
    public DataValuePoint2DUInt16() :
      base(EnumDataValueType.U16, string.Empty, (UInt16)0, (UInt16)0)
    {
    }

    public DataValuePoint2DUInt16(string name) :
      base(EnumDataValueType.U16, name, (UInt16)0, (UInt16)0)
    {
    }

    public DataValuePoint2DUInt16(string name, UInt16 valueX, UInt16 valueY) :
      base(EnumDataValueType.U16, name, valueX, valueY)
    {
    }

    public DataValuePoint2DUInt16(DataValuePoint2DUInt16 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DUInt16(this);
    }
  }

  /// <summary>
  /// wert vom DataType uint32
  /// </summary>
  public class DataValuePoint2DUInt32 : DataValuePoint2DBase<UInt32>
  {
    /// <summary>
    /// The int literal 0 converts implicitly to UInt32 because it is a non-negative constant.
    /// </summary>
    public DataValuePoint2DUInt32() :
      base(EnumDataValueType.U32, string.Empty, 0, 0)
    {
    }

    public DataValuePoint2DUInt32(string name) :
      base(EnumDataValueType.U32, name, 0, 0)
    {
    }

    public DataValuePoint2DUInt32(string name, UInt32 valueX, UInt32 valueY) :
      base(EnumDataValueType.U32, name, valueX, valueY)
    {
    }

    public DataValuePoint2DUInt32(DataValuePoint2DUInt32 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      return new DataValuePoint2DUInt32(this);
    }
  }

  /// <summary>
  /// wert vom DataType uint64
  /// </summary>
  public class DataValuePoint2DUInt64 : DataValuePoint2DBase<UInt64>
  {
    /// <summary>
    /// The same constant conversion gives UInt64 zeros.
    /// </summary>
    public DataValuePoint2DUInt64() :
      base(EnumDataValueType.U64, string.Empty, 0, 0)
    {
    }

    public DataValuePoint2DUInt64(string name) :
      base(EnumDataValueType.U64, name, 0, 0)
    {
    }

    public DataValuePoint2DUInt64(string name, UInt64 valueX, UInt64 valueY) :
      base(EnumDataValueType.U64, name, valueX, valueY)
    {
    }

    public DataValuePoint2DUInt64(DataValuePoint2DUInt64 source) :
      base(source)
    {
    }

    public override DataValueExtBase Clone()
    {
      // As in the other classes, cloning goes through the copy constructor and CopyTo.
      return new DataValuePoint2DUInt64(this);
    }
  }
}
