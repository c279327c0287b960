using System;
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 32 Bit UInt
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveUInt32 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveUInt32>
    {
        /// <summary>
        /// Date-time list of ItemDateTimePrimitiveUInt32 items on the generic date-time base; each
        /// constructor ends up passing EnumDataValueType.UInt32, directly or through the name
        /// constructor.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveUInt32() : base(EnumDataValueType.UInt32) { }
        public DataValueListDateTimeAndValuePrimitiveUInt32(string name) : base(EnumDataValueType.UInt32, name) { }
        /// <summary>
        /// Reuses the name constructor through this(name) for type and name, then copies the items
        /// in order; a null list throws ArgumentNullException.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveUInt32(string name, List<ItemDateTimePrimitiveUInt32> values) : this(name) { this.values.AddRange(values); }
        public DataValueListDateTimeAndValuePrimitiveUInt32(string name, ItemDateTimePrimitiveUInt32[] values) : this(name) { this.values.AddRange(values); }
    }
}
