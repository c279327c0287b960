/*
 * Closes the date-stamped generic item over bool as a concrete class, and the one-argument
 * constructor stamps the item with the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type bool
    /// </summary>
    public class ItemDateTimePrimitiveBool : ItemDatePrimitiveBase<bool>
    {
        public ItemDateTimePrimitiveBool() : base()
        {
        }

        public ItemDateTimePrimitiveBool(bool value) : base(value)
        {
        }

        public ItemDateTimePrimitiveBool(bool value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
