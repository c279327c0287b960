/*
 * Numbered list of ItemNumberPrimitiveString items; each constructor tags it with
 * EnumDataValueType.String, and the base ORs in the ItemsNumberPrimitive flag.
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
    public class DataValueItemsNumberPrimitiveString : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveString>
    {
        public DataValueItemsNumberPrimitiveString() : base(EnumDataValueType.String) { }
        public DataValueItemsNumberPrimitiveString(string name) : base(EnumDataValueType.String, name) { }
        public DataValueItemsNumberPrimitiveString(string name, List<ItemNumberPrimitiveString> items) : base(EnumDataValueType.String, name) { values.AddRange(items); }
        /// <summary>
        /// Copies the array's item references into the list in order after the base constructor
        /// runs; a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPrimitiveString(string name, ItemNumberPrimitiveString[] items) : base(EnumDataValueType.String, name) { values.AddRange(items); }
    }
}
