/*
 * Date-time list of ItemDateTimePrimitiveSingle items built on the generic date-time base; every
 * constructor ends up passing EnumDataValueType.Single, either directly or through the name
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 32 Bit Float
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveSingle : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveSingle>
    {
        public DataValueListDateTimeAndValuePrimitiveSingle() : base(EnumDataValueType.Single) { }
        public DataValueListDateTimeAndValuePrimitiveSingle(string name) : base(EnumDataValueType.Single, name) { }
        /// <summary>
        /// Chains to this(name), so the type and name are set in one place, then appends the given
        /// items in order; a null list throws ArgumentNullException.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveSingle(string name, List<ItemDateTimePrimitiveSingle> values) : this(name) { this.values.AddRange(values); }
        public DataValueListDateTimeAndValuePrimitiveSingle(string name, ItemDateTimePrimitiveSingle[] values) : this(name) { this.values.AddRange(values); }
    }
}
