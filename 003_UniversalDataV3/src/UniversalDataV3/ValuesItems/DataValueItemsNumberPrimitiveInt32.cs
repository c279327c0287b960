/*
 * Numbered list of ItemNumberPrimitiveInt32 items; each constructor passes
 * EnumDataValueType.Int32, and the base adds the ItemsNumberPrimitive flag to it.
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
    public class DataValueItemsNumberPrimitiveInt32 : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveInt32>
    {
        public DataValueItemsNumberPrimitiveInt32() : base(EnumDataValueType.Int32) { }
        public DataValueItemsNumberPrimitiveInt32(string name) : base(EnumDataValueType.Int32, name) { }
        public DataValueItemsNumberPrimitiveInt32(string name, List<ItemNumberPrimitiveInt32> items) : base(EnumDataValueType.Int32, name) { values.AddRange(items); }
        /// <summary>
        /// Copies the array's items into the list in order after the base constructor runs; a null
        /// array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPrimitiveInt32(string name, ItemNumberPrimitiveInt32[] items) : base(EnumDataValueType.Int32, name) { values.AddRange(items); }
    }
}
