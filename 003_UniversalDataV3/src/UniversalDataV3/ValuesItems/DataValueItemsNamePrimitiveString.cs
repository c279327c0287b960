/*
 * Named list of ItemNamePrimitiveString items; each constructor tags it with
 * EnumDataValueType.String, and the base combines this with the ItemsNamePrimitive flag.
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
    public class DataValueItemsNamePrimitiveString : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveString>
    {
        public DataValueItemsNamePrimitiveString() : base(EnumDataValueType.String) { }
        public DataValueItemsNamePrimitiveString(string name) : base(EnumDataValueType.String, name) { }
        public DataValueItemsNamePrimitiveString(string name, List<ItemNamePrimitiveString> items) : base(EnumDataValueType.String, name) { values.AddRange(items); }
        /// <summary>
        /// Copies the array's item references into the list in their order after the base
        /// constructor runs; a null array throws ArgumentNullException.
        /// </summary>
        public DataValueItemsNamePrimitiveString(string name, ItemNamePrimitiveString[] items) : base(EnumDataValueType.String, name) { values.AddRange(items); }
    }
}
