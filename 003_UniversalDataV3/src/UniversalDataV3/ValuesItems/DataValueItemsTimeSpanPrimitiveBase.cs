/*
 * Non-generic base for time-span primitive lists: both constructors OR ItemsTimeSpanPrimitive into
 * the caller's element type before passing it to the next base.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带时间的基本值列表基类
    /// </summary>
    public class DataValueItemsTimeSpanPrimitiveBase : DataValueItemsTimeSpanValueBase
    {
        public DataValueItemsTimeSpanPrimitiveBase(EnumDataValueType valueType) : base(EnumDataValueType.ItemsTimeSpanPrimitive | valueType) { }
        public DataValueItemsTimeSpanPrimitiveBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.ItemsTimeSpanPrimitive | valueType, name) { }
    }
}
