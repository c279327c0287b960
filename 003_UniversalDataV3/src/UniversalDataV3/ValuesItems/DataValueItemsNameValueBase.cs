/*
 * Intermediate base for named item lists that passes the value type and optional name unchanged to
 * DataValueItemsAnyValueBase.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带名称的值列表基类
    /// </summary>
    public class DataValueItemsNameValueBase : DataValueItemsAnyValueBase
    {
        public DataValueItemsNameValueBase(EnumDataValueType valueType) : base(valueType) { }
        public DataValueItemsNameValueBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
    }
}
