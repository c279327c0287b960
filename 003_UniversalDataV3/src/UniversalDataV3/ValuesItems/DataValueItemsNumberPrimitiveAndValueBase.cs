/*
 * Non-generic base for numbered primitive lists: both constructors OR ItemsNumberPrimitive into
 * the caller's element type, so Int32 is passed up as ItemsNumberPrimitive | Int32.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的基本值列表基类
    /// </summary>
    public class DataValueItemsNumberPrimitiveBase : DataValueItemsNumberValueBase
    {
        public DataValueItemsNumberPrimitiveBase(EnumDataValueType valueType) : base(EnumDataValueType.ItemsNumberPrimitive | valueType) { }
        public DataValueItemsNumberPrimitiveBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.ItemsNumberPrimitive | valueType, name) { }
    }
}
