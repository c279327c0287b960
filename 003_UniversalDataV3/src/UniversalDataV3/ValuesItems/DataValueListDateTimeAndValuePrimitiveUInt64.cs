/*
 * Date-time list of ItemDateTimePrimitiveUInt64 items on the generic date-time base; every
 * constructor ends up passing EnumDataValueType.UInt64, directly or through the name constructor.
 */
using System;
using System.Collections.Generic;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 64 Bit UInt
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveUInt64 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveUInt64>
    {
        public DataValueListDateTimeAndValuePrimitiveUInt64() : base(EnumDataValueType.UInt64) { }
        public DataValueListDateTimeAndValuePrimitiveUInt64(string name) : base(EnumDataValueType.UInt64, name) { }
        /// <summary>
        /// Delegates to this(name) so type and name are set once, then appends the items in order;
        /// a null list throws ArgumentNullException.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveUInt64(string name, List<ItemDateTimePrimitiveUInt64> values) : this(name) { this.values.AddRange(values); }
        public DataValueListDateTimeAndValuePrimitiveUInt64(string name, ItemDateTimePrimitiveUInt64[] values) : this(name) { this.values.AddRange(values); }
    }
}
