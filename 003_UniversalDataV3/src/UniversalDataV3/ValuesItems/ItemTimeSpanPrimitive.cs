/*
 * Adds nothing beyond ItemTimeSpanValueBase; its constructor only passes the time span through.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;

	public class ItemTimeSpanPrimitiveBase : ItemTimeSpanValueBase
	{
		public ItemTimeSpanPrimitiveBase()
		{
		}

		public ItemTimeSpanPrimitiveBase(TimeSpan time) : base(time)
		{
		}
	}
}
