/*
 * Named list of ItemNamePrimitiveBool items; every constructor passes EnumDataValueType.Bool,
 * which the base combines with the ItemsNamePrimitive flag.
 */
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带名称的基本值列表
    /// </summary>
    public class DataValueItemsNamePrimitiveBool : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveBool>
    {
        public DataValueItemsNamePrimitiveBool() : base(EnumDataValueType.Bool) { }
        public DataValueItemsNamePrimitiveBool(string name) : base(EnumDataValueType.Bool, name) { }
        /// <summary>
        /// Appends the given items in order after the base constructor has set the type and name; a
        /// null list throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNamePrimitiveBool(string name, List<ItemNamePrimitiveBool> items) : base(EnumDataValueType.Bool, name) { values.AddRange(items); }
        public DataValueItemsNamePrimitiveBool(string name, ItemNamePrimitiveBool[] items) : base(EnumDataValueType.Bool, name) { values.AddRange(items); }
    }
}
