/*
 * Numbered 3D point list of ItemNumberPoint3DString items; each constructor tags it with
 * EnumDataValueType.String, and the base ORs in the ItemsNumberPoint3D flag.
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
    public class DataValueItemsNumberPoint3DString : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DString>
    {
        public DataValueItemsNumberPoint3DString() : base(EnumDataValueType.String) { }
        public DataValueItemsNumberPoint3DString(string name) : base(EnumDataValueType.String, name) { }
        public DataValueItemsNumberPoint3DString(string name, List<ItemNumberPoint3DString> values) : base(EnumDataValueType.String, name) { this.values.AddRange(values); }
        /// <summary>
        /// The array parameter shadows the field, hence this.values; item references are copied in
        /// order, and a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNumberPoint3DString(string name, ItemNumberPoint3DString[] values) : base(EnumDataValueType.String, name) { this.values.AddRange(values); }
    }
}
