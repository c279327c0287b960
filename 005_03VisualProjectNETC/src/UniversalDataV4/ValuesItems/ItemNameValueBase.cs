/*
 * The base for items identified by a string Name, which XmlSerializer writes as the attribute "T".
 * GetInstance maps an EnumDataValueType code to one of six concrete named primitive classes and
 * builds a new, empty instance through its public parameterless constructor, so the caller can
 * choose the class at run time and fill it afterwards. ValueAsDouble returns 0 here, and the typed
 * subclasses override it.
 */
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    public class ItemNameValueBase : ItemAnyValueBase
    {
        /// <summary>
        /// Name of value
        /// </summary>
        [XmlAttribute("T")]
        public string Name { get; set; }

        public ItemNameValueBase() : base()
        {
        }

        public ItemNameValueBase(string name) : base()
        {
            // The name is stored as given, including null.
            this.Name = name;
        }

        /// <summary>
        /// Return instance of object  by DataValueType
        /// </summary>
        /// <param name="type">DataValueType</param>
        /// <returns></returns>
        /// <exception cref="DataExceptions">For unsupported type</exception>
        public static ItemNameValueBase GetInstance(EnumDataValueType type)
        {
            // It stays null when no case matches.
            System.Type valueType = null;

            switch (type)
            {
                case EnumDataValueType.ItmsNamPrmBol: valueType = typeof(ItemNamePrimitiveBool); break;
                case EnumDataValueType.ItmsNamPrmByt: valueType = typeof(ItemNamePrimitiveByte); break;
                case EnumDataValueType.ItmsNamPrmI32: valueType = typeof(ItemNamePrimitiveInt32); break;
                case EnumDataValueType.ItmsNamPrmI64: valueType = typeof(ItemNamePrimitiveInt64); break;
                case EnumDataValueType.ItmsNamPrmDbl: valueType = typeof(ItemNamePrimitiveDouble); break;
                case EnumDataValueType.ItmsNamPrmStr: valueType = typeof(ItemNamePrimitiveString); break;
                default:
                    // If DataExceptions.MessageDialog returns, valueType is still null and
                    // Activator.CreateInstance below throws ArgumentNullException.
                    DataExceptions.MessageDialog("Typ: " + type + " neni podporvan\n[NameAndValueBase.GetInstance]", "!!! ItemNameValueBase - GetInstance() !!!");
                    break;

            }
            // Each mapped class has the public parameterless constructor that
            // Activator.CreateInstance needs, and all six derive from this class, so the cast
            // holds.
            return (ItemNameValueBase)System.Activator.CreateInstance(valueType);
        }

        /// <summary>
        /// return the value at the index, 0 for structural values
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual double ValueAsDouble(int index)
        {
            // The default for items with no numeric value; the index is ignored.
            return 0;
        }

    }
}
