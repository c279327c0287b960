/*
 * A concrete date-stamped item holding an Int16; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type short
    /// </summary>
    public class ItemDateTimePrimitiveInt16 : ItemDatePrimitiveBase<Int16>
    {
        public ItemDateTimePrimitiveInt16() : base()
        {
        }

        public ItemDateTimePrimitiveInt16(Int16 value) : base(value)
        {
        }

        public ItemDateTimePrimitiveInt16(Int16 value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
