/*
 * Numbered 3D point list of ItemNumberPoint3DBool items; every constructor passes
 * EnumDataValueType.Bool, which the base ORs with the ItemsNumberPoint3D flag.
 */
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的基本值列表
    /// </summary>
    public class DataValueItemsNumberPoint3DBool : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DBool>
    {
        public DataValueItemsNumberPoint3DBool() : base(EnumDataValueType.Bool) { }
        public DataValueItemsNumberPoint3DBool(string name) : base(EnumDataValueType.Bool, name) { }
        /// <summary>
        /// The parameter named values hides the inherited field, so this.values is needed to reach
        /// the list; items are appended in order after the base constructor.
        /// </summary>
        public DataValueItemsNumberPoint3DBool(string name, List<ItemNumberPoint3DBool> values) : base(EnumDataValueType.Bool, name) { this.values.AddRange(values); }
        public DataValueItemsNumberPoint3DBool(string name, ItemNumberPoint3DBool[] values) : base(EnumDataValueType.Bool, name) { this.values.AddRange(values); }
    }
}
