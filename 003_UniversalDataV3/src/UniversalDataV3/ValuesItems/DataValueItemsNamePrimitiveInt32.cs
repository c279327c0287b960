/*
 * Named list of ItemNamePrimitiveInt32 items; each constructor passes EnumDataValueType.Int32, and
 * the base adds the ItemsNamePrimitive flag.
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
    public class DataValueItemsNamePrimitiveInt32 : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveInt32>
    {
        public DataValueItemsNamePrimitiveInt32() : base(EnumDataValueType.Int32) { }
        public DataValueItemsNamePrimitiveInt32(string name) : base(EnumDataValueType.Int32, name) { }
        public DataValueItemsNamePrimitiveInt32(string name, List<ItemNamePrimitiveInt32> items) : base(EnumDataValueType.Int32, name) { values.AddRange(items); }
        /// <summary>
        /// Copies the array's items into the list in order after the base constructor runs; a null
        /// array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNamePrimitiveInt32(string name, ItemNamePrimitiveInt32[] items) : base(EnumDataValueType.Int32, name) { values.AddRange(items); }
    }
}
