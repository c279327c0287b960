/*
 * A concrete date-stamped item holding a float (Single); the constructors only forward, and the
 * value-only form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type float
    /// </summary>
    public class ItemDateTimePrimitiveSingle : ItemDatePrimitiveBase<float>
    {
        public ItemDateTimePrimitiveSingle() : base()
        {
        }

        public ItemDateTimePrimitiveSingle(float value) : base(value)
        {
        }

        public ItemDateTimePrimitiveSingle(float value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
