/*
 * A concrete date-stamped item holding an Int32; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type int
    /// </summary>
    public class ItemDateTimePrimitiveInt32 : ItemDatePrimitiveBase<Int32>
    {
        public ItemDateTimePrimitiveInt32() : base()
        {
        }

        public ItemDateTimePrimitiveInt32(Int32 value) : base(value)
        {
        }

        public ItemDateTimePrimitiveInt32(Int32 value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
