/*
 * Numbered list of ItemNumberPrimitiveByte items; each constructor passes EnumDataValueType.Byte,
 * and the base combines it with the ItemsNumberPrimitive flag.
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
    public class DataValueItemsNumberPrimitiveByte : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveByte>
    {
        public DataValueItemsNumberPrimitiveByte() : base(EnumDataValueType.Byte) { }
        public DataValueItemsNumberPrimitiveByte(string name) : base(EnumDataValueType.Byte, name) { }
        public DataValueItemsNumberPrimitiveByte(string name, List<ItemNumberPrimitiveByte> items) : base(EnumDataValueType.Byte, name) { values.AddRange(items); }
        /// <summary>
        /// Copies the array's item references into the list in their order once the base
        /// constructor has run; a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPrimitiveByte(string name, ItemNumberPrimitiveByte[] items) : base(EnumDataValueType.Byte, name) { values.AddRange(items); }
    }
}
