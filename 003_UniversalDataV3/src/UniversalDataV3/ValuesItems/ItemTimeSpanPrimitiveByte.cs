using UniversalDataV3.Convert;
using System;
using System.Xml.Serialization;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 值对象带有时间标记的byte数据
    /// </summary>
    public class ItemTimeSpanPrimitiveByte : ItemTimeSpanPrimitiveBase<byte>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPrimitiveByte(): base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="value">值</param>
        public ItemTimeSpanPrimitiveByte(byte value):base(value)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPrimitiveByte(byte value, TimeSpan time):base(value, time)
        {
        }
        #endregion
    }
}
