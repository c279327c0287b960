/*
 * Provides the shared base for 3D point values. The non-generic layer adds the Pnt3D flag to the
 * value type, and the generic layer stores three coordinates of type T. InitExt registers the
 * coordinates as converter entries named Vx, Vy and Vz, and the string XML properties read and
 * write through those same names, so the names must match. CopyTo copies the base part before the
 * coordinates, and the copy constructors reuse it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Convert;

namespace UniversalDataV4.Values
{
    public abstract class DataValuePoint3DBase : DataValueExtBase
    {
        /// <summary>
        /// With no element type given, the value carries just the Pnt3D flag.
        /// </summary>
        public DataValuePoint3DBase() : base(ConstantTypes.EnumDataValueType.Pnt3D)
        {
        }
        /// <summary>
        /// The element type is ORed with Pnt3D, so for example Dbl yields Pnt3D | Dbl.
        /// </summary>
        public DataValuePoint3DBase(
            ConstantTypes.EnumDataValueType valueType,
            string name) : base(ConstantTypes.EnumDataValueType.Pnt3D | valueType, name)
        {
        }
        public DataValuePoint3DBase(DataValuePoint2DBase source)
        {
            source.CopyTo(this);
        }
        public override void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);
        }
    }

    public abstract class DataValuePoint3DBase<T> : DataValuePoint3DBase
    {
        /// <summary>
        /// Coordinate storage shared by the typed properties, the converter delegates, CopyTo and
        /// ValueAsDouble.
        /// </summary>
        protected T valueX;
        protected T valueY;
        protected T valueZ;

        /// <summary>
        /// Passes None as the element type, so the value is tagged as Pnt3D combined with None.
        /// </summary>
        public DataValuePoint3DBase() : base(ConstantTypes.EnumDataValueType.None, string.Empty)
        {
        }
        public DataValuePoint3DBase(ConstantTypes.EnumDataValueType dataType, string name) : base(dataType, name)
        {
        }
        public DataValuePoint3DBase(
            ConstantTypes.EnumDataValueType dataType,
            string name,
            T valueX,
            T valueY,
            T valueZ) : base(dataType, name)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        /// <summary>
        /// The implicit parameterless base constructor runs first; source.CopyTo then overwrites
        /// the base state it handles and the three coordinates.
        /// </summary>
        public DataValuePoint3DBase(DataValuePoint3DBase<T> source)
        {
            source.CopyTo(this);
        }

        /// <summary>
        /// The delegates close over the fields, so conversions through ValueToString and
        /// ValueFromString act on this instance. A set casts the object to T, so a boxed value of
        /// another type throws InvalidCastException, e.g. a boxed int when T is long.
        /// </summary>
        protected override void InitExt()
        {
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo(){
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vx",
                    type = typeof(T),
                    delegateGetValue = () => valueX,
                    delegateSetValue = (valueObj) => valueX = (T)valueObj,
                },
                new ConvertInfo(){
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vy",
                    type = typeof(T),
                    delegateGetValue = () => valueY,
                    delegateSetValue = (valueObj) => valueY = (T)valueObj,
                },
                new ConvertInfo(){
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vz",
                    type = typeof(T),
                    delegateGetValue = () => valueZ,
                    delegateSetValue = (valueObj) => valueZ = (T)valueObj,
                },
            };
        }
        /// <summary>
        /// Kept out of XML so the coordinate is serialized once, as the string attribute Vx through
        /// ValueXXml.
        /// </summary>
        [XmlIgnore]
        public T ValueX
        {
            get { return valueX; }
            set { valueX = value; }
        }
        [XmlIgnore]
        public T ValueY
        {
            get { return valueY; }
            set { valueY = value; }
        }
        [XmlIgnore]
        public T ValueZ
        {
            get { return valueZ; }
            set { valueZ = value; }
        }
        [XmlAttribute("Vx")]
        public string ValueXXml
        {
            get
            {
                string valueOut;
                // Formats the coordinate found under the converter name Vx in the XmlSmall string
                // format; the setter parses back through the same entry.
                ValueToString("Vx", out valueOut, DataConvert.EnumStringFormat.XmlSmall);
                return valueOut;
            }
            set
            {
                ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        [XmlAttribute("Vy")]
        public string ValueYXml
        {
            get
            {
                string valueOut;
                ValueToString("Vy", out valueOut, DataConvert.EnumStringFormat.XmlSmall);
                return valueOut;
            }
            set
            {
                ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        [XmlAttribute("Vz")]
        public string ValueZXml
        {
            get
            {
                string valueOut;
                ValueToString("Vz", out valueOut, DataConvert.EnumStringFormat.XmlSmall);
                return valueOut;
            }
            set
            {
                ValueFromString("Vz", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        public override void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);

            // The cast throws InvalidCastException when target is not a 3D point with the same T,
            // after the base part has already been copied.
            DataValuePoint3DBase<T> dataValuePoint3DT = (DataValuePoint3DBase<T>)target;
            dataValuePoint3DT.valueX = this.valueX;
            dataValuePoint3DT.valueY = this.valueY;
            dataValuePoint3DT.valueZ = this.valueZ;
        }

        /// <summary>
        /// Maps index 0, 1 and 2 to X, Y and Z; any other index, e.g. 3 or -1, returns
        /// double.MaxValue.
        /// </summary>
        public override double ValueAsDouble(int index)
        {
            switch (index)
            {
                case 0: return System.Convert.ToDouble(valueX);
                case 1: return System.Convert.ToDouble(valueY);
                case 2: return System.Convert.ToDouble(valueZ);
                default: return double.MaxValue;
            }
        }
    }
}
