/*
 * Numbered list of ItemNumberPrimitiveBool items; every constructor passes EnumDataValueType.Bool,
 * which the base ORs with the ItemsNumberPrimitive flag.
 */
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的基本值列表
    /// </summary>
    public class DataValueItemsNumberPrimitiveBool : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveBool>
    {
        public DataValueItemsNumberPrimitiveBool() : base(EnumDataValueType.Bool) { }
        public DataValueItemsNumberPrimitiveBool(string name) : base(EnumDataValueType.Bool, name) { }
        /// <summary>
        /// Appends the given items in order after the base constructor has set type and name; a
        /// null list throws ArgumentNullException from AddRange.
        /// </summary>
        public DataValueItemsNumberPrimitiveBool(string name, List<ItemNumberPrimitiveBool> items) : base(EnumDataValueType.Bool, name) { values.AddRange(items); }
        public DataValueItemsNumberPrimitiveBool(string name, ItemNumberPrimitiveBool[] items) : base(EnumDataValueType.Bool, name) { values.AddRange(items); }
    }
}
