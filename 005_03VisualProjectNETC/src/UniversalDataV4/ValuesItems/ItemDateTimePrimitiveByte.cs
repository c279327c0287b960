/*
 * A concrete date-stamped item holding a byte; every constructor only forwards, and leaving out
 * the DateTime stamps the current local time.
 */
using System;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemDatePrimitiveBase_T - type byte
    /// </summary>
    public class ItemDateTimePrimitiveByte : ItemDatePrimitiveBase<byte>
    {
        public ItemDateTimePrimitiveByte() : base()
        {
        }

        public ItemDateTimePrimitiveByte(byte value) : base(value)
        {
        }

        public ItemDateTimePrimitiveByte(byte value, DateTime dateTime) : base(value, dateTime)
        {
        }
 
    }
}
