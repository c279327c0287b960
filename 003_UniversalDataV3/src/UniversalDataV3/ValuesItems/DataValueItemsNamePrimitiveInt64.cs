/*
 * Named list of ItemNamePrimitiveInt64 items; every constructor passes EnumDataValueType.Int64,
 * which the base ORs with the ItemsNamePrimitive flag.
 */
using System;
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带名称的基本值列表
    /// </summary>
    public class DataValueItemsNamePrimitiveInt64 : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveInt64>
    {
        public DataValueItemsNamePrimitiveInt64() : base(EnumDataValueType.Int64) { }
        public DataValueItemsNamePrimitiveInt64(string name) : base(EnumDataValueType.Int64, name) { }
        /// <summary>
        /// Appends the given items in order once the base has set the type and name; a null list
        /// throws ArgumentNullException from AddRange.
        /// </summary>
        public DataValueItemsNamePrimitiveInt64(string name, List<ItemNamePrimitiveInt64> items) : base(EnumDataValueType.Int64, name) { values.AddRange(items); }
        public DataValueItemsNamePrimitiveInt64(string name, ItemNamePrimitiveInt64[] items) : base(EnumDataValueType.Int64, name) { values.AddRange(items); }
    }
}
