/*
 * Defines the base layers for named, flag-typed data values. The root holds the name and type
 * flags. The extended layer adds an optional time stamp, a validity flag, two identifiers, lazily
 * created comments, string conversion through a ConvertInfo table and field-by-field comparison.
 * Item and field layers build on it, and the generic field stores a T[]. Copying runs through
 * CopyTo, where each layer calls the base first, and copy constructors call it on the source.
 * Setters such as Name and Values raise a shared change flag. The ToString overloads reuse one
 * per-instance StringBuilder, filled by ToStringStart and then ToStringEnd.
 */
using System;
using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.ValuesInfos;
using System.Xml.Serialization;

namespace UniversalDataV4.Values
{
    /// <summary>
    /// dataValueType is a flag combination: masks split it into a value type, a data type and an
    /// Inf marker.
    /// </summary>
    public abstract class DataValueBase
    {
        #region Constructors

        /// <summary>
        /// Leaves the type at the enum default and the name empty; derived parameterless
        /// constructors chain here, which XmlSerializer relies on to create objects.
        /// </summary>
        public DataValueBase() { }

        public DataValueBase(ConstantTypes.EnumDataValueType dataValueType) : this(dataValueType, string.Empty) { }

        /// <summary>
        /// Assigns the fields directly rather than through Name, so a new value starts with change
        /// false.
        /// </summary>
        public DataValueBase(ConstantTypes.EnumDataValueType dataValueType, string name)
        {
            this.dataValueType = dataValueType;
            this.name = name;
        }

        /// <summary>
        /// Copies only name and type through the virtual CopyTo; change is not copied and stays
        /// false here.
        /// </summary>
        public DataValueBase(DataValueBase source)
        {
            source.CopyTo(this);
        }

        #endregion

        #region Items

        /// <summary>
        /// Not written to XML, so a deserialized object keeps the type its constructor set; unlike
        /// Name, this setter does not raise change.
        /// </summary>
        [XmlIgnore]
        public ConstantTypes.EnumDataValueType DataValueType
        {
            get { return dataValueType; }
            set { dataValueType = value; }
        }

        protected ConstantTypes.EnumDataValueType dataValueType;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            // Raises change on every assignment, even when the new name equals the old one.
            set
            {
                name = value;
                change = true;
            }
        }

        protected string name = string.Empty;

        #endregion

        #region Update

        /// <summary>
        /// Copies only these two fields; the target's change flag is left as it was.
        /// </summary>
        public virtual void CopyTo(DataValueBase target)
        {
            target.name = name;
            target.dataValueType = dataValueType;
        }

        #endregion

        #region Change

        [XmlIgnore]
        public virtual bool ChangeData
        {
            get { return change; }
            set { change = value; }
        }

        /// <summary>
        /// Forwards to the virtual ChangeData, so overrides of either take effect; DataValueExtBase
        /// widens this to include comments.
        /// </summary>
        [XmlIgnore]
        public virtual bool ChangeGlobal
        {
            get { return ChangeData; }
            set { ChangeData = value; }
        }

        protected bool change;

        #endregion

        #region Other

        /// <summary>
        /// True when the Inf bit is set; ViewerDataStructure casts such values to the info types
        /// before walking their groups and children.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsInfoItem { get { return (dataValueType & ConstantTypes.EnumDataValueType.Inf) != 0; } }

        /// <summary>
        /// Masking lets callers switch on one category alone, as the viewer does with Sgl or Dbl
        /// here and with Lst through DataType.
        /// </summary>
        [XmlIgnore]
        public virtual ConstantTypes.EnumDataValueType ValueType { get { return dataValueType & ConstantTypes.EnumDataValueType.ValueTypeMask; } }

        [XmlIgnore]
        public virtual ConstantTypes.EnumDataValueType DataType { get { return dataValueType & ConstantTypes.EnumDataValueType.DataTypeMask; } }

        #endregion
    }

    /// <summary>
    /// Every constructor calls the virtual InitExt, so an override runs before the derived
    /// constructor's own body.
    /// </summary>
    public class DataValueExtBase : DataValueBase
    {
        #region Constructors

        public DataValueExtBase() { InitExt(); }

        public DataValueExtBase(ConstantTypes.EnumDataValueType dataValueType) : this(dataValueType, string.Empty) { InitExt(); }

        public DataValueExtBase(ConstantTypes.EnumDataValueType dataValueType, string name) : base(dataValueType, name) { InitExt(); }

        /// <summary>
        /// InitExt runs first so anything it sets up exists before CopyTo overwrites the fields;
        /// the call resolves to the CopyTo(DataValueExtBase) overload and dispatches on the
        /// source's runtime type.
        /// </summary>
        public DataValueExtBase(DataValueExtBase source)
        {
            InitExt();
            source.CopyTo(this);
        }

        #endregion

        #region Items

        /// <summary>
        /// The getter reads dateTime.Value, which throws when no time is set; check
        /// DateTimeXMLSpecified first.
        /// </summary>
        [XmlIgnore]
        public DateTime DateTime { get { return dateTime.Value; } set { dateTime = value; change = true; } }

        /// <summary>
        /// Serialized as the Time attribute in XmlSmall form; a parsed string sets the time and
        /// raises change.
        /// </summary>
        [XmlAttribute("Time")]
        public string DateTimeXML { get { return DataConvert.DateTimeToString(dateTime.Value, DataConvert.EnumStringFormat.XmlSmall); } set { dateTime = DataConvert.DateTimeFromString(value, DataConvert.EnumStringFormat.XmlSmall); change = true; } }

        /// <summary>
        /// An unset validity reads as false, so ValidSpecified is the only way to tell unset apart
        /// from false.
        /// </summary>
        [XmlAttribute("Valid")]
        public bool Valid { get { return valid != null && (bool)valid; } set { valid = value; change = true; } }

        [XmlAttribute("DscId")]
        public string DescIdent { get { return descIdent; } set { descIdent = value; change = true; } }

        [XmlAttribute("UsrId")]
        public string UserIdent { get { return userIdent; } set { userIdent = value; change = true; } }

        /// <summary>
        /// XmlSerializer checks these Specified properties by name, and a false result leaves out
        /// the matching attribute, so an unset time or validity and a blank identifier are not
        /// written.
        /// </summary>
        [XmlIgnore]
        public bool DateTimeXMLSpecified { get { return dateTime != null; } }

        [XmlIgnore]
        public bool ValidSpecified { get { return valid != null; } }

        [XmlIgnore]
        public bool DescIdentSpecified { get { return !string.IsNullOrWhiteSpace(descIdent); } }

        [XmlIgnore]
        public bool UserIdentSpecified { get { return !string.IsNullOrWhiteSpace(userIdent); } }

        /// <summary>
        /// Returns validity to unset without raising change.
        /// </summary>
        public void ValidClear() { valid = null; }

        /// <summary>
        /// Gives "---" when no time is set, otherwise the fields with letter markers between them.
        /// </summary>
        public string DateTimeStrX { get { return dateTime == null ? "---" : dateTime.Value.ToString("yyyy'r'MM'm'dd'd' HH'h'mm'm'ss's'fff"); } }

        /// <summary>
        /// The nullable fields keep "never set" apart from default values, which drives the
        /// Specified properties.
        /// </summary>
        protected DateTime? dateTime = null;
        protected bool? valid = null;
        protected string descIdent = string.Empty;
        protected string userIdent = string.Empty;

        public virtual void Init()
        {
        }

        protected virtual void InitExt()
        {
        }

        #endregion

        #region Update

        /// <summary>
        /// Builds a plain DataValueExtBase through the copy constructor; a subclass that does not
        /// override it gets that base type back and loses its own fields.
        /// </summary>
        public virtual DataValueExtBase Clone()
        {
            return new DataValueExtBase(this);
        }

        /// <summary>
        /// Comments are copied only when the source has non-empty comments, through
        /// target.Comments, which creates the target's object on demand; otherwise the target keeps
        /// its existing comments.
        /// </summary>
        public virtual void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);

            target.dateTime = dateTime;
            target.valid = valid;
            target.descIdent = descIdent;
            target.userIdent = userIdent;

            if (IsComments)
                comments.CopyTo(target.Comments);
        }

        #endregion

        #region Change

        /// <summary>
        /// Reads the data flag OR the comments flag; setting writes both, although the comments
        /// part is ignored while no comments object exists.
        /// </summary>
        [XmlIgnore]
        public override bool ChangeGlobal { get { return base.ChangeGlobal | ChangeComments; } set { base.ChangeGlobal = ChangeComments = value; } }

        #endregion

        #region Comments

        [XmlIgnore]
        public bool IsComments { get { if (comments != null && comments.IsComments) return true; return false; } }

        /// <summary>
        /// Reading this creates an empty comments object as a side effect; use IsComments to test
        /// without creating one.
        /// </summary>
        [XmlIgnore]
        public Comments.CommentsMain Comments { get { if (comments == null) comments = new Comments.CommentsMain(); return comments; } }

        /// <summary>
        /// Reports false and ignores writes until a comments object exists.
        /// </summary>
        [XmlIgnore]
        public bool ChangeComments { get { if (comments == null) return false; return comments.Change; } set { if (comments != null) comments.Change = value; } }

        protected Comments.CommentsMain comments = null;

        #endregion

        #region Value

        /// <summary>
        /// Returns double.MaxValue unless a subclass overrides it; DataValueFieldBase&lt;T&gt;
        /// overrides only the indexed form.
        /// </summary>
        public virtual double ValueAsDouble()
        {
            return double.MaxValue;
        }

        public virtual double ValueAsDouble(int index)
        {
            return double.MaxValue;
        }

        #endregion

        #region Convert

        /// <summary>
        /// Table of named values. Each entry pairs nameValue with a delegateGetValue getter, and
        /// DataConvert uses the table for names, string reads and writes, and ToString; null means
        /// there are no named values.
        /// </summary>
        [XmlIgnore]
        public ConvertInfo[] converInfos = null;

        public virtual string[] ValueNames { get { return DataConvert.GetValueNames(converInfos); } }

        public virtual bool ValueToString(string valueName, out string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            return DataConvert.GetValueStr(converInfos, valueName, out valueStr, stringFormat);
        }

        public virtual bool ValueFromString(string valueName, string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            return DataConvert.SetValueStr(converInfos, valueName, valueStr, stringFormat);
        }

        public override string ToString()
        {
            return ToString(DataConvert.EnumOutType.Full, DataConvert.EnumStringFormat.Info);
        }

        /// <summary>
        /// Clears the shared builder before building. Full wraps the converted values with
        /// ToStringStart and ToStringEnd, NameAndValue prefixes "Name = ", and other kinds return
        /// only the DataConvert output.
        /// </summary>
        public string ToString(DataConvert.EnumOutType type, DataConvert.EnumStringFormat format = DataConvert.EnumStringFormat.Info)
        {
            if (sb == null) sb = new System.Text.StringBuilder();
            else sb.Remove(0, sb.Length);

            if (type == DataConvert.EnumOutType.Full) ToStringStart();
            if (type == DataConvert.EnumOutType.NameAndValue) sb.Append(Name).Append(" = ");

            sb.Append(DataConvert.ToString(converInfos, type, format));

            if (type == DataConvert.EnumOutType.Full) ToStringEnd();

            return sb.ToString();
        }

        /// <summary>
        /// Per-instance buffer shared by the ToString overloads; ToStringStart clears it and
        /// ToStringEnd only appends, so the two must run in that order.
        /// </summary>
        protected System.Text.StringBuilder sb;

        /// <summary>
        /// Writes the opening part, such as "DataValueFieldInt32 ( Type=..., Name=..., ";
        /// subclasses call it before adding their value text.
        /// </summary>
        protected virtual void ToStringStart()
        {
            if (sb == null) sb = new System.Text.StringBuilder();
            else sb.Remove(0, sb.Length);

            sb.Append(GetType().Name).Append(" ");
            sb.Append("( ");
            sb.Append("Type=").Append(dataValueType.ToString()).Append(", ");
            sb.Append("Name=").Append(Name).Append(", ");
        }

        /// <summary>
        /// Appends the time or "...", then DscId when descIdent is not null (an empty id gives
        /// "DscId=, "), then UsrId, then the closing " )".
        /// </summary>
        protected virtual void ToStringEnd()
        {
            if (sb == null) sb = new System.Text.StringBuilder();

            sb.Append(" Time=");

            if (DateTimeXMLSpecified) sb.Append(dateTime.Value.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));
            else sb.Append("...");

            sb.Append(", ");

            if (descIdent != null)
                sb.Append("DscId=").Append(descIdent).Append(", ");

            if (userIdent != null)
                sb.Append("UsrId=").Append(userIdent);
            else
                sb.Append("UserIdent = NULL");

            sb.Append(" )");
        }

        #endregion

        #region Compare

        /// <summary>
        /// Checks run in a fixed order, and the first mismatch is thrown and recorded as one
        /// result, so later fields go unchecked. Table entries are compared by index with Equals on
        /// boxed values: int 5 equals int 5, but int 5 does not equal long 5. The target's table
        /// must have at least as many entries as this one.
        /// </summary>
        public virtual void Compare(DataValueExtBase dataValueTarget, ref System.Collections.Generic.List<Compare.CompareResult> compareResult)
        {
            try
            {
                if (Name != dataValueTarget.Name)
                    throw new Compare.ExceptionCompare { Desc = "Name" };

                if (DataValueType != dataValueTarget.DataValueType)
                    throw new Compare.ExceptionCompare { Desc = "DataValueType" };

                if (DescIdent != dataValueTarget.DescIdent)
                    throw new Compare.ExceptionCompare { Desc = "DescIdent" };

                if (UserIdent != dataValueTarget.UserIdent)
                    throw new Compare.ExceptionCompare { Desc = "UserIdent" };

                if (converInfos != null)
                {
                    var count = converInfos.Length;

                    for (var i = 0; i < count; ++i)
                    {
                        var t1 = converInfos[i].delegateGetValue.Invoke();
                        var t2 = dataValueTarget.converInfos[i].delegateGetValue.Invoke();
                        if (!t1.Equals(t2)) throw new Compare.ExceptionCompare { Desc = converInfos[i].nameValue };
                    }
                }
            }
            catch (Compare.ExceptionCompare e)
            {
                // With a null list the difference is dropped; exceptions other than
                // ExceptionCompare propagate to the caller.
                if (compareResult != null) compareResult.Add(new Compare.CompareResult { NameClass = GetType().Name, NameValue = e.Desc });
            }
        }

        #endregion

        #region Oth.

        [XmlIgnore]
        public object Tag { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds an array of item objects; each XmlArrayItem maps a concrete item type to its own
    /// element name inside VS, so XmlSerializer can write and read the mixed array.
    /// </summary>
    public class DataValueItemsAnyValueBase : DataValueExtBase
    {
        #region Constructors

        public DataValueItemsAnyValueBase(ConstantTypes.EnumDataValueType valueType) : base(valueType) { }

        public DataValueItemsAnyValueBase(ConstantTypes.EnumDataValueType valueType, string name) : base(valueType, name) { }

        #endregion

        #region Items

        [XmlArray("VS")]
        [XmlArrayItem("PrmBol", typeof(ValuesItems.ItemTimeSpanPrimitiveBool))]
        [XmlArrayItem("PrmByt", typeof(ValuesItems.ItemTimeSpanPrimitiveByte))]
        [XmlArrayItem("PrmI32", typeof(ValuesItems.ItemTimeSpanPrimitiveInt32))]
        [XmlArrayItem("PrmI64", typeof(ValuesItems.ItemTimeSpanPrimitiveInt64))]
        [XmlArrayItem("PrmDbl", typeof(ValuesItems.ItemTimeSpanPrimitiveDouble))]
        [XmlArrayItem("PrmStr", typeof(ValuesItems.ItemTimeSpanPrimitiveString))]

        [XmlArrayItem("Pnt2DBol", typeof(ValuesItems.ItemTimeSpanPoint2DBool))]
        [XmlArrayItem("Pnt2DByt", typeof(ValuesItems.ItemTimeSpanPoint2DByte))]
        [XmlArrayItem("Pnt2DI32", typeof(ValuesItems.ItemTimeSpanPoint2DInt32))]
        [XmlArrayItem("Pnt2DI64", typeof(ValuesItems.ItemTimeSpanPoint2DInt64))]
        [XmlArrayItem("Pnt2DDbl", typeof(ValuesItems.ItemTimeSpanPoint2DDouble))]
        [XmlArrayItem("Pnt2DStr", typeof(ValuesItems.ItemTimeSpanPoint2DString))]

        [XmlArrayItem("Pnt3DBol", typeof(ValuesItems.ItemTimeSpanPoint3DBool))]
        [XmlArrayItem("Pnt3DByt", typeof(ValuesItems.ItemTimeSpanPoint3DByte))]
        [XmlArrayItem("Pnt3DI32", typeof(ValuesItems.ItemTimeSpanPoint3DInt32))]
        [XmlArrayItem("Pnt3DI64", typeof(ValuesItems.ItemTimeSpanPoint3DInt64))]
        [XmlArrayItem("Pnt3DDbl", typeof(ValuesItems.ItemTimeSpanPoint3DDouble))]
        [XmlArrayItem("Pnt3DStr", typeof(ValuesItems.ItemTimeSpanPoint3DString))]
        public virtual ItemAnyValueBase[] ValuesBase { get; set; }

        /// <summary>
        /// These defaults report no items; subclasses supply the count, indexed access and adding.
        /// </summary>
        [XmlIgnore]
        public virtual int ValueCount { get { return 0; } }

        public virtual bool ValueToBase(int index, out ItemAnyValueBase data)
        {
            data = null;
            return false;
        }

        public virtual void AddValue(ItemAnyValueBase item)
        {
        }

        /// <summary>
        /// Lists no items, only "...", between the shared start and end text.
        /// </summary>
        public override string ToString()
        {
            ToStringStart();
            sb.Append("Value = ").Append("...").Append(", ");
            ToStringEnd();
            return sb.ToString();
        }

        #endregion

        #region Compare

        /// <summary>
        /// Runs the base checks, then compares the item counts; a count mismatch records ItemsCount
        /// and stops. Otherwise items are compared pairwise, and each appends its own differences.
        /// compareResult must not be null on this path, and the target must be this type or the
        /// cast throws.
        /// </summary>
        public override void Compare(DataValueExtBase dataValueTarget, ref System.Collections.Generic.List<Compare.CompareResult> compareResult)
        {
            base.Compare(dataValueTarget, ref compareResult);

            var item = (DataValueItemsAnyValueBase)dataValueTarget;
            if (ValueCount != item.ValueCount)
            {
                compareResult.Add(new Compare.CompareResult { NameClass = GetType().Name, NameValue = "ItemsCount" });
                return;
            }

            var count = ValueCount;

            for (var i = 0; i < count; ++i)
                ValuesBase[i].Compare(item.ValuesBase[i], ref compareResult);
        }

        #endregion
    }

    /// <summary>
    /// A single item whose conversion table is set by an InitExt override, which the constructor
    /// calls.
    /// </summary>
    public class ItemAnyValueBase
    {
        #region Constructors

        public ItemAnyValueBase() { InitExt(); }

        protected virtual void InitExt()
        {
        }

        #endregion

        #region Convert

        [XmlIgnore]
        protected ConvertInfo[] converInfos = null;

        public virtual string[] ValueNames { get { return DataConvert.GetValueNames(converInfos); } }

        public virtual bool ValueToString(string valueName, out string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            return DataConvert.GetValueStr(converInfos, valueName, out valueStr, stringFormat);
        }

        public virtual bool ValueFromString(string valueName, string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            return DataConvert.SetValueStr(converInfos, valueName, valueStr, stringFormat);
        }

        public override string ToString()
        {
            return ToString(DataConvert.EnumOutType.Full, DataConvert.EnumStringFormat.Info);
        }

        public string ToString(DataConvert.EnumOutType type, DataConvert.EnumStringFormat format = DataConvert.EnumStringFormat.Info)
        {
            return DataConvert.ToString(converInfos, type, format);
        }

        #endregion

        #region Compare

        /// <summary>
        /// Unlike the value-level Compare, it records every differing entry with both values, so
        /// entry X holding 3 against 4 adds "X (3 &lt;&gt; 4)".
        /// </summary>
        public virtual void Compare(ItemAnyValueBase dataValueTarget, ref System.Collections.Generic.List<Compare.CompareResult> compareResult)
        {
            if (converInfos != null)
            {
                var count = converInfos.Length;

                for (var i = 0; i < count; ++i)
                {
                    var t1 = converInfos[i].delegateGetValue.Invoke();
                    var t2 = dataValueTarget.converInfos[i].delegateGetValue.Invoke();
                    if (!t1.Equals(t2)) compareResult.Add(new Compare.CompareResult { NameClass = GetType().Name, NameValue = converInfos[i].nameValue + " (" + t1.ToString() + " <> " + t2.ToString() + ")" });
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// ORs Fld into the type, so every field value carries that flag; the virtual members below are
    /// empty defaults that return 0, null or false.
    /// </summary>
    public abstract class DataValueFieldBase : DataValueExtBase
    {
        #region Constructors

        public DataValueFieldBase(ConstantTypes.EnumDataValueType valueType) : base(ConstantTypes.EnumDataValueType.Fld | valueType) { }

        public DataValueFieldBase(ConstantTypes.EnumDataValueType valueType, string name) : base(ConstantTypes.EnumDataValueType.Fld | valueType, name) { }

        #endregion

        #region Items

        public virtual int ValueCount { get { return 0; } }

        public virtual object[] ValuesAsObject { get { return null; } }

        public virtual bool ValueToBase(int index, out object data)
        {
            data = null;
            return false;
        }

        public virtual void AddValue(object item)
        {
        }

        public virtual double[] GetAsDoubles()
        {
            return null;
        }

        #endregion

        #region Convert

        public virtual bool ValueToString(int index, out string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            valueStr = null;
            return false;
        }

        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        public virtual bool ValueFromStringAdd(string valueStr, DataConvert.EnumStringFormat stringFormat = DataConvert.EnumStringFormat.Default)
        {
            return false;
        }

        public virtual void CreateField(int size)
        {
        }

        #endregion
    }

    public abstract class DataValueFieldBase<T> : DataValueFieldBase
    {
        #region Constructors

        public DataValueFieldBase(ConstantTypes.EnumDataValueType valueType, string name) : base(valueType, name) { }

        /// <summary>
        /// Keeps the caller's array itself, so later changes made through that reference show up
        /// here.
        /// </summary>
        public DataValueFieldBase(ConstantTypes.EnumDataValueType valueType, string name, T[] values) : base(valueType, name) { this.values = values; }

        /// <summary>
        /// The ushort size limits the length to 65535; elements start at default(T).
        /// </summary>
        public DataValueFieldBase(ConstantTypes.EnumDataValueType valueType, string name, ushort size) : base(valueType, name) { values = new T[size]; }

        #endregion

        #region Items

        [XmlAttribute("Value")]
        public T[] Values { get { return values; } set { values = value; change = true; } }

        protected T[] values = null;

        public override void Init()
        {
        }

        /// <summary>
        /// Reports 0 while no array exists.
        /// </summary>
        public override int ValueCount { get { if (values != null) return values.Length; return 0; } }

        #endregion

        #region Convert

        public override bool ValueToString(int index, out string valueStr, UniversalDataV4.Convert.DataConvert.EnumStringFormat stringFormat = UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default)
        {
            // Always returns true; a null array or an index outside 0..ValueCount-1 throws
            // instead.
            valueStr = DataConvert.ValueToString<T>(values[index], stringFormat);
            return true;
        }

        /// <summary>
        /// Replaces the array with default-filled elements, discards the old contents and does not
        /// raise change.
        /// </summary>
        public override void CreateField(int size)
        {
            values = new T[size];
        }

        public override string ToString()
        {
            ToStringStart();
            sb.Append("Value = ").Append("...").Append(", ");
            ToStringEnd();
            return sb.ToString();
        }

        #endregion

        #region Value

        public override double[] GetAsDoubles()
        {
            var vs = new double[values.Length];

            for (var i = 0; i < values.Length; ++i)
                vs[i] = System.Convert.ToDouble(values[i]);

            return vs;
        }

        public override double ValueAsDouble(int index)
        {
            return System.Convert.ToDouble(values[index]);
        }

        #endregion
    }
}
