/*
 * A concrete date-stamped item holding a UInt64; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type ulong
    /// </summary>
    public class ItemDateTimePrimitiveUInt64 : ItemDatePrimitiveBase<UInt64>
    {
        public ItemDateTimePrimitiveUInt64() : base()
        {
        }

        public ItemDateTimePrimitiveUInt64(UInt64 value) : base(value)
        {
        }

        public ItemDateTimePrimitiveUInt64(UInt64 value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
