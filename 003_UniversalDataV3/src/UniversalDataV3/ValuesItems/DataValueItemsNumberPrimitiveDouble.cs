/*
 * Numbered list of ItemNumberPrimitiveDouble items; every constructor tags it with
 * EnumDataValueType.Double, which the base ORs with the ItemsNumberPrimitive flag.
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
    public class DataValueItemsNumberPrimitiveDouble : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveDouble>
    {
        public DataValueItemsNumberPrimitiveDouble() : base(EnumDataValueType.Double) { }
        public DataValueItemsNumberPrimitiveDouble(string name) : base(EnumDataValueType.Double, name) { }
        /// <summary>
        /// Appends the supplied items in order after type and name are set; passing a null list
        /// throws ArgumentNullException from AddRange.
        /// </summary>
        public DataValueItemsNumberPrimitiveDouble(string name, List<ItemNumberPrimitiveDouble> items) : base(EnumDataValueType.Double, name) { values.AddRange(items); }
        public DataValueItemsNumberPrimitiveDouble(string name, ItemNumberPrimitiveDouble[] items) : base(EnumDataValueType.Double, name) { values.AddRange(items); }
    }
}
