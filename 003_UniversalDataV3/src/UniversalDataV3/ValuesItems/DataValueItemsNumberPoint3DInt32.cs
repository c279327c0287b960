/*
 * Numbered 3D point list of ItemNumberPoint3DInt32 items; each constructor passes
 * EnumDataValueType.Int32, and the base adds the ItemsNumberPoint3D flag.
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
    public class DataValueItemsNumberPoint3DInt32 : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DInt32>
    {
        public DataValueItemsNumberPoint3DInt32() : base(EnumDataValueType.Int32) { }
        public DataValueItemsNumberPoint3DInt32(string name) : base(EnumDataValueType.Int32, name) { }
        public DataValueItemsNumberPoint3DInt32(string name, List<ItemNumberPoint3DInt32> values) : base(EnumDataValueType.Int32, name) { this.values.AddRange(values); }
        /// <summary>
        /// this.values distinguishes the field from the same-named array parameter; items are
        /// copied in order, and a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPoint3DInt32(string name, ItemNumberPoint3DInt32[] values) : base(EnumDataValueType.Int32, name) { this.values.AddRange(values); }
    }
}
