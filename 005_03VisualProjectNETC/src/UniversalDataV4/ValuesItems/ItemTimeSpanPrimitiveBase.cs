/*
 * Non-generic layer between the time-span value base and the typed time-span items, forwarding an
 * optional duration.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV4.Exceptions;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Exteze: ItemTimeSpanValueBase
    /// </summary>
    public class ItemTimeSpanPrimitiveBase : ItemTimeSpanValueBase
    {
        public ItemTimeSpanPrimitiveBase() : base()
        {
        }

        public ItemTimeSpanPrimitiveBase(TimeSpan time) : base(time)
        {
        }
    }
}
