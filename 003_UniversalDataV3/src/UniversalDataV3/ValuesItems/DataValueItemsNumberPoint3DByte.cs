/*
 * Numbered 3D point list of ItemNumberPoint3DByte items; each constructor passes
 * EnumDataValueType.Byte, and the base combines it with the ItemsNumberPoint3D flag.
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
    public class DataValueItemsNumberPoint3DByte : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DByte>
    {
        public DataValueItemsNumberPoint3DByte() : base(EnumDataValueType.Byte) { }
        public DataValueItemsNumberPoint3DByte(string name) : base(EnumDataValueType.Byte, name) { }
        public DataValueItemsNumberPoint3DByte(string name, List<ItemNumberPoint3DByte> values) : base(EnumDataValueType.Byte, name) { this.values.AddRange(values); }
        /// <summary>
        /// this.values is required because the array parameter shares the field's name; the items
        /// are copied in order, and a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPoint3DByte(string name, ItemNumberPoint3DByte[] values) : base(EnumDataValueType.Byte, name) { this.values.AddRange(values); }
    }
}
