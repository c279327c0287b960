/*
 * A concrete date-stamped item holding a double; the constructors only forward, and the value-only
 * form stamps the item with the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type double
    /// </summary>
    public class ItemDateTimePrimitiveDouble : ItemDatePrimitiveBase<double>
    {
        public ItemDateTimePrimitiveDouble() : base()
        {
        }

        public ItemDateTimePrimitiveDouble(double value) : base(value)
        {
        }

        public ItemDateTimePrimitiveDouble(double value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
