/*
 * Base for named primitive item lists: both constructors OR the ItemsNamePrimitive flag into the
 * caller's element type before passing it up, so subclasses only name the element type.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带名称的基本值列表基类
    /// </summary>
    public class DataValueItemsNamePrimitiveBase : DataValueItemsNameValueBase
    {
        public DataValueItemsNamePrimitiveBase(EnumDataValueType valueType) : base(EnumDataValueType.ItemsNamePrimitive | valueType) { }
        public DataValueItemsNamePrimitiveBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.ItemsNamePrimitive | valueType, name) { }
    }
}
