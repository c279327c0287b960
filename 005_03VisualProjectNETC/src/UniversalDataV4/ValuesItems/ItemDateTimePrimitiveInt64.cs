/*
 * A concrete date-stamped item holding a long; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type long
    /// </summary>
    public class ItemDateTimePrimitiveInt64 : ItemDatePrimitiveBase<long>
    {
        public ItemDateTimePrimitiveInt64() : base()
        {
        }

        public ItemDateTimePrimitiveInt64(long value) : base(value)
        {
        }

        public ItemDateTimePrimitiveInt64(long value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
