/*
 * Named list of ItemNamePrimitiveByte items; each constructor passes EnumDataValueType.Byte, and
 * the base ORs in the ItemsNamePrimitive flag.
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
    public class DataValueItemsNamePrimitiveByte : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveByte>
    {
        public DataValueItemsNamePrimitiveByte() : base(EnumDataValueType.Byte) { }
        public DataValueItemsNamePrimitiveByte(string name) : base(EnumDataValueType.Byte, name) { }
        public DataValueItemsNamePrimitiveByte(string name, List<ItemNamePrimitiveByte> items) : base(EnumDataValueType.Byte, name) { values.AddRange(items); }
        /// <summary>
        /// Copies the array's item references into the list in order once the base constructor has
        /// run; a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNamePrimitiveByte(string name, ItemNamePrimitiveByte[] items) : base(EnumDataValueType.Byte, name) { values.AddRange(items); }
    }
}
