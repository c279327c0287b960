/*
 * Pairs the double element type with the Dbl tag and forwards all four constructors to
 * DataValueFieldBase<double>.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldDouble : DataValueFieldBase<double>
    {
        /// <summary>
        /// Empty name and null values; what null means is settled in
        /// DataValueFieldBase&lt;double&gt;.
        /// </summary>
        public DataValueFieldDouble() : base(ConstantTypes.EnumDataValueType.Dbl, string.Empty, null)
        { }
        public DataValueFieldDouble(string name) : base(ConstantTypes.EnumDataValueType.Dbl, name, null)
        { }
        public DataValueFieldDouble(string name, double[] values) : base(ConstantTypes.EnumDataValueType.Dbl, name, values)
        { }
        public DataValueFieldDouble(string name, ushort size) : base(ConstantTypes.EnumDataValueType.Dbl, name, size)
        { }
    }
}
