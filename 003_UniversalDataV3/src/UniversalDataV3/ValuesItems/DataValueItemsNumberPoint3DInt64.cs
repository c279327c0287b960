/*
 * Numbered 3D point list of ItemNumberPoint3DInt64 items; every constructor passes
 * EnumDataValueType.Int64, which the base combines with the ItemsNumberPoint3D flag.
 */
using System;
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的基本值列表
    /// </summary>
    public class DataValueItemsNumberPoint3DInt64 : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DInt64>
    {
        public DataValueItemsNumberPoint3DInt64() : base(EnumDataValueType.Int64) { }
        public DataValueItemsNumberPoint3DInt64(string name) : base(EnumDataValueType.Int64, name) { }
        /// <summary>
        /// Because the parameter is also called values, this.values is needed to reach the field;
        /// items are appended in order, and a null list throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPoint3DInt64(string name, List<ItemNumberPoint3DInt64> values) : base(EnumDataValueType.Int64, name) { this.values.AddRange(values); }
        public DataValueItemsNumberPoint3DInt64(string name, ItemNumberPoint3DInt64[] values) : base(EnumDataValueType.Int64, name) { this.values.AddRange(values); }
    }
}
