/*
 * A concrete date-stamped item holding a UInt32; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type uint
    /// </summary>
    public class ItemDateTimePrimitiveUInt32 : ItemDatePrimitiveBase<UInt32>
    {
        public ItemDateTimePrimitiveUInt32() : base()
        {
        }

        public ItemDateTimePrimitiveUInt32(UInt32 value) : base(value)
        {
        }

        public ItemDateTimePrimitiveUInt32(UInt32 value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
