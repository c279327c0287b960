/*
 * A concrete date-stamped item holding a string, which may be null; the constructors only forward,
 * and the value-only form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type string
    /// </summary>
    public class ItemDateTimePrimitiveString : ItemDatePrimitiveBase<string>
    {
        public ItemDateTimePrimitiveString() : base()
        {
        }

        public ItemDateTimePrimitiveString(string value) : base(value)
        {
        }

        public ItemDateTimePrimitiveString(string value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
