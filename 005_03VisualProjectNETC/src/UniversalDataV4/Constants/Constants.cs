namespace UniversalDataV4.Constants
{
    /// <summary>Constants of universal items (ValuesItemsUni)</summary>
    public class Constants
    {
        /// <summary>index of one item</summary>
        public enum EnumIndexType
        {
            /// <summary>item number</summary>
            Number,
        }

        /// <summary>type of item values</summary>
        public enum EnumValueType
        {
            /// <summary>int values</summary>
            Int32,
            /// <summary>double values</summary>
            Double,
        }
    }
}
