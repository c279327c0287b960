/*
 * Numbered list of ItemNumberPrimitiveInt64 items; every constructor passes
 * EnumDataValueType.Int64, which the base combines with the ItemsNumberPrimitive flag.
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
    public class DataValueItemsNumberPrimitiveInt64 : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveInt64>
    {
        public DataValueItemsNumberPrimitiveInt64() : base(EnumDataValueType.Int64) { }
        public DataValueItemsNumberPrimitiveInt64(string name) : base(EnumDataValueType.Int64, name) { }
        /// <summary>
        /// Appends the given items in their order once the base has set type and name; a null list
        /// throws ArgumentNullException from AddRange.
        /// </summary>
        public DataValueItemsNumberPrimitiveInt64(string name, List<ItemNumberPrimitiveInt64> items) : base(EnumDataValueType.Int64, name) { values.AddRange(items); }
        public DataValueItemsNumberPrimitiveInt64(string name, ItemNumberPrimitiveInt64[] items) : base(EnumDataValueType.Int64, name) { values.AddRange(items); }
    }
}
