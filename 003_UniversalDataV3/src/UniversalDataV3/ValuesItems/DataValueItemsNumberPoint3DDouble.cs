/*
 * Numbered 3D point list of ItemNumberPoint3DDouble items; every constructor tags it with
 * EnumDataValueType.Double, which the base ORs with the ItemsNumberPoint3D flag.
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
    public class DataValueItemsNumberPoint3DDouble : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DDouble>
    {
        public DataValueItemsNumberPoint3DDouble() : base(EnumDataValueType.Double) { }
        public DataValueItemsNumberPoint3DDouble(string name) : base(EnumDataValueType.Double, name) { }
        /// <summary>
        /// The parameter hides the values field, so this.values reaches the list; the given items
        /// are appended in order, and a null list throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPoint3DDouble(string name, List<ItemNumberPoint3DDouble> values) : base(EnumDataValueType.Double, name) { this.values.AddRange(values); }
        public DataValueItemsNumberPoint3DDouble(string name, ItemNumberPoint3DDouble[] values) : base(EnumDataValueType.Double, name) { this.values.AddRange(values); }
    }
}
