/*
 * Adds a long key, Number, to ItemAnyValueBase, plus a factory that builds numbered items from a
 * type code.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using System.Xml.Serialization;
	using UniversalDataV3.Constants;
	using UniversalDataV3.Exceptions;
	using UniversalDataV3.Values;

	public class ItemNumberValueBase : ItemAnyValueBase
	{
		public ItemNumberValueBase()
		{
		}

		public ItemNumberValueBase(long number)
		{
			this.Number = number;
		}

		/// <summary>
		/// Creates the item through its parameterless constructor, so the caller must set Number
		/// and the values afterwards. Six primitive codes are mapped, but among points only
		/// ItemsNumberPnt3DInt32 and ItemsNumberPnt3DDouble are. The bool, byte, Int64 and string
		/// point classes have no case here and, like any other code, fall to the dialog in the
		/// default branch.
		/// </summary>
		public static ItemNumberValueBase GetInstance(ConstantTypes.EnumDataValueType type)
		{
			Type typeDef = null;
			switch (type)
			{
				case ConstantTypes.EnumDataValueType.ItemsNumberPrmBool:
					typeDef = typeof(ItemNumberPrimitiveBool);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPrmByte:
					typeDef = typeof(ItemNumberPrimitiveByte);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPrmInt32:
					typeDef = typeof(ItemNumberPrimitiveInt32);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPrmInt64:
					typeDef = typeof(ItemNumberPrimitiveInt64);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPrmDouble:
					typeDef = typeof(ItemNumberPrimitiveDouble);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPrmString:
					typeDef = typeof(ItemNumberPrimitiveString);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPnt3DInt32:
					typeDef = typeof(ItemNumberPoint3DInt32);
					break;
				case ConstantTypes.EnumDataValueType.ItemsNumberPnt3DDouble:
					typeDef = typeof(ItemNumberPoint3DDouble);
					break;
				default:
					DataExceptions.MessageDialog("Typ: " + type.ToString() + " neni podporvan\n[NumberAndValueBase.GetInstance]", "!!! ItemNumberValueBase - GetInstance() !!!");
					break;
			}
			var newItem = (ItemNumberValueBase)Activator.CreateInstance(typeDef);
			return newItem;
		}

		/// <summary>
		/// Written as XML attribute T; the primitive and point subclasses also expose it as their
		/// "T" ConvertInfo entry.
		/// </summary>
		[XmlAttribute("T")]
		public long Number { get; set; }

		/// <summary>
		/// Base answer of 0 for every index; ItemNumberPrimitiveBase&lt;T&gt; and
		/// ItemNumberPoint3DBase&lt;T&gt; override it.
		/// </summary>
		public virtual double ValueAsDouble(int index)
		{
			return 0;
		}
	}
}
