/*
 * Base for timespan-only data items; unlike the primitive layers it adds no flag and no storage,
 * passing the value type and optional name straight to DataValueItemsAnyValueBase.
 */
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// データバリュー（timespan時間値だけ）。基本クラス
    /// </summary>
    public class DataValueItemsTimeSpanValueBase : DataValueItemsAnyValueBase
    {
        #region コンストラクタ

        public DataValueItemsTimeSpanValueBase(EnumDataValueType valueType) : base(valueType) { }

        public DataValueItemsTimeSpanValueBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
        #endregion
    }
}
