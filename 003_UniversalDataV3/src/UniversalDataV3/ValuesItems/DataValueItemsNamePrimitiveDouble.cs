/*
 * Named list of ItemNamePrimitiveDouble items; every constructor tags it with
 * EnumDataValueType.Double, which the base combines with the ItemsNamePrimitive flag.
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
    public class DataValueItemsNamePrimitiveDouble : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveDouble>
    {
        public DataValueItemsNamePrimitiveDouble() : base(EnumDataValueType.Double) { }
        public DataValueItemsNamePrimitiveDouble(string name) : base(EnumDataValueType.Double, name) { }
        /// <summary>
        /// Appends the supplied items in their order after type and name are set; a null list
        /// throws ArgumentNullException from AddRange.
        /// </summary>
        public DataValueItemsNamePrimitiveDouble(string name, List<ItemNamePrimitiveDouble> items) : base(EnumDataValueType.Double, name) { values.AddRange(items); }
        public DataValueItemsNamePrimitiveDouble(string name, ItemNamePrimitiveDouble[] items) : base(EnumDataValueType.Double, name) { values.AddRange(items); }
    }
}
