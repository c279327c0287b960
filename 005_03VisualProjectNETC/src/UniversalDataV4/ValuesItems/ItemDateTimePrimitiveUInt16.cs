/*
 * A concrete date-stamped item holding a UInt16; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type ushort
    /// </summary>
    public class ItemDateTimePrimitiveUInt16 : ItemDatePrimitiveBase<UInt16>
    {
        public ItemDateTimePrimitiveUInt16() : base()
        {
        }

        public ItemDateTimePrimitiveUInt16(UInt16 value) : base(value)
        {
        }

        public ItemDateTimePrimitiveUInt16(UInt16 value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
