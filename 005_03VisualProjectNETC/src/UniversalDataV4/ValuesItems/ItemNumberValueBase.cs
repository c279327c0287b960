/*
 * The base for items identified by a long Number, which XmlSerializer writes as the attribute "T".
 * GetInstance maps an EnumDataValueType code to one of nine concrete numbered classes: six
 * single-value primitives, two 3D points and one int array. It builds a new, empty instance of the
 * chosen class through its public parameterless constructor, so the caller can pick the class at
 * run time and fill it afterwards. ValueAsDouble returns 0 here, and the typed subclasses override
 * it.
 */
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    public class ItemNumberValueBase : ItemAnyValueBase
    {
        /// <summary>
        /// Number
        /// </summary>
        [XmlAttribute("T")]
        public long Number { get; set; }

        public ItemNumberValueBase() : base()
        {
        }

        public ItemNumberValueBase(long number) : base()
        {
            // The parameterless constructor leaves Number at its default of 0.
            this.Number = number;
        }

        /// <summary>
        /// Return instance of object  by DataNumberValueType
        /// </summary>
        /// <param name="type">DataNumberValueType</param>
        /// <returns></returns>
        /// <exception cref="DataExceptions">For unsupported type</exception>
        public static ItemNumberValueBase GetInstance(EnumDataValueType type)
        {
           // It stays null when no case matches.
           System.Type valueType = null;

            switch (type)
            {
                case EnumDataValueType.ItmsNumPrmBol: valueType = typeof(ItemNumberPrimitiveBool); break;
                case EnumDataValueType.ItmsNumPrmByt: valueType = typeof(ItemNumberPrimitiveByte); break;
                case EnumDataValueType.ItmsNumPrmI32: valueType = typeof(ItemNumberPrimitiveInt32); break;
                case EnumDataValueType.ItmsNumPrmI64: valueType = typeof(ItemNumberPrimitiveInt64); break;
                case EnumDataValueType.ItmsNumPrmDbl: valueType = typeof(ItemNumberPrimitiveDouble); break;
                case EnumDataValueType.ItmsNumPrmStr: valueType = typeof(ItemNumberPrimitiveString); break;
                case EnumDataValueType.ItmsNumPnt3DI32: valueType = typeof(ItemNumberPoint3DInt32); break;
                case EnumDataValueType.ItmsNumPnt3DDbl: valueType = typeof(ItemNumberPoint3DDouble); break;
                case EnumDataValueType.ItmsNumFldI32: valueType = typeof(ItemNumberFieldInt32); break;
                default:
                    // If DataExceptions.MessageDialog returns, valueType is still null and
                    // Activator.CreateInstance below throws ArgumentNullException.
                    DataExceptions.MessageDialog("Typ: " + type.ToString() + " neni podporvan\n[NumberAndValueBase.GetInstance]", "!!! ItemNumberValueBase - GetInstance() !!!");
                    break;
            }
            // All nine mapped classes have a public parameterless constructor and derive from this
            // class, so both the creation and the cast succeed for any matched code.
            return (ItemNumberValueBase)System.Activator.CreateInstance(valueType);
        }


        /// <summary>
        /// return the value at the index, 0 for structural values
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual double ValueAsDouble(int index)
        {
            // The default for items with no scalar value; the index is ignored.
            return 0;

        }

    }
}
