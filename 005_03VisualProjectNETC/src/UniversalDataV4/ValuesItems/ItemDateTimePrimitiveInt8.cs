/*
 * A concrete date-stamped item holding an sbyte; the constructors only forward, and the value-only
 * form stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type sbyte
    /// </summary>
    public class ItemDateTimePrimitiveInt8 : ItemDatePrimitiveBase<sbyte>
    {
        public ItemDateTimePrimitiveInt8() : base()
        {
        }

        public ItemDateTimePrimitiveInt8(sbyte value) : base(value)
        {
        }

        public ItemDateTimePrimitiveInt8(sbyte value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
