/*
 * Intermediate base for numbered item lists that passes the value type and optional name unchanged
 * to DataValueItemsAnyValueBase.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的值列表基类
    /// </summary>
    public class DataValueItemsNumberValueBase : DataValueItemsAnyValueBase
    {
        public DataValueItemsNumberValueBase(EnumDataValueType valueType) : base(valueType) { }
        public DataValueItemsNumberValueBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
    }
}
