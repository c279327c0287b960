/*
 * Adds a string key, Name, to ItemAnyValueBase, plus a factory that builds named items from a type
 * code.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using System.Xml.Serialization;
	using UniversalDataV3.Constants;
	using UniversalDataV3.Exceptions;
	using UniversalDataV3.Values;

	public class ItemNameValueBase : ItemAnyValueBase
	{
		public ItemNameValueBase()
		{
		}

		public ItemNameValueBase(string name)
		{
			this.Name = name;
		}

		/// <summary>
		/// Maps the six ItemsNamePrm* codes to their classes and creates them through their
		/// parameterless constructors, so neither Name nor value is set on the result. Callers fill
		/// them afterwards, for instance through XML attributes T and V. Every other code, TimeSpan
		/// and Number codes included, takes the default branch and shows a message dialog.
		/// </summary>
		public static ItemNameValueBase GetInstance(ConstantTypes.EnumDataValueType type)
		{
			Type typeDef = null;
			switch (type)
			{
				case ConstantTypes.EnumDataValueType.ItemsNamePrmBool:
					typeDef = typeof(ItemNamePrimitiveBool);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNamePrmByte:
					typeDef = typeof(ItemNamePrimitiveByte);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNamePrmInt32:
					typeDef = typeof(ItemNamePrimitiveInt32);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNamePrmInt64:
					typeDef = typeof(ItemNamePrimitiveInt64);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNamePrmDouble:
					typeDef = typeof(ItemNamePrimitiveDouble);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNamePrmString:
					typeDef = typeof(ItemNamePrimitiveString);
					break;
				default:
					DataExceptions.MessageDialog("Typ: " + type.ToString() + " neni podporvan\n[NameAndValueBase.GetInstance]", "!!! ItemNameValueBase - GetInstance() !!!");
					break;
			}
			var newItem = (ItemNameValueBase)Activator.CreateInstance(typeDef);
			return newItem;
		}

		/// <summary>
		/// Written as XML attribute T and also exposed as the "T" ConvertInfo entry by
		/// ItemNamePrimitiveBase&lt;T&gt;.
		/// </summary>
		[XmlAttribute("T")]
		public string Name { get; set; }

		/// <summary>
		/// Base answer for every index; ItemNamePrimitiveBase&lt;T&gt; overrides it with the
		/// converted value.
		/// </summary>
		public virtual double ValueAsDouble(int index) 
		{
			return 0;
		}
	}
}
