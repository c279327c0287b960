/*
 * Intermediate base for time-span item lists that forwards the value type and optional name
 * unchanged to DataValueItemsAnyValueBase.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带时间的值列表基类
    /// </summary>
    public class DataValueItemsTimeSpanValueBase : DataValueItemsAnyValueBase
    {
        public DataValueItemsTimeSpanValueBase(EnumDataValueType valueType) : base(valueType) { }
        public DataValueItemsTimeSpanValueBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
    }
}
