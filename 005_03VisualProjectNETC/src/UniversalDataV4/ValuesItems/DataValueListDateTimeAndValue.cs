/*
 * Holds a list of date-time items whose values are single-precision primitives, tagged with Sgl.
 * Constructors hand the type and optional name to DataValueItemsDateTimePrimitiveGenerBase, and
 * the collection forms append the supplied items to the inherited values list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;


namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// リストされた日時と、それぞれの日時における値が single、プリミティブで保存されている
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveSingle : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveSingle>
    {
        #region コンストラクタ

        public DataValueListDateTimeAndValuePrimitiveSingle() :
            base(EnumDataValueType.Sgl)
        { }

        public DataValueListDateTimeAndValuePrimitiveSingle(string name) :
            base(EnumDataValueType.Sgl, name) { }

        /// <summary>
        /// Chains to the name-only constructor first, so the name is set before the items are
        /// appended in their given order.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveSingle(string name, List<ItemDateTimePrimitiveSingle> values) :
            this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueListDateTimeAndValuePrimitiveSingle(string name, ItemDateTimePrimitiveSingle[] values) :
            this(name)
        {
            this.values.AddRange(values);
        }
        #endregion

    }
}
