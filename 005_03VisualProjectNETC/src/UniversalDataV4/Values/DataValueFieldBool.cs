/*
 * Boolean array field value: the type is fixed to Bol, the base adds Fld, and name, array or size
 * pass through unchanged.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldBool : DataValueFieldBase<bool>
    {
        /// <summary>
        /// Starts with no array, so ValueCount is 0 until Values or CreateField supplies one.
        /// </summary>
        public DataValueFieldBool() : base(ConstantTypes.EnumDataValueType.Bol, string.Empty, (bool[])null) { }

        public DataValueFieldBool(string name) : base(ConstantTypes.EnumDataValueType.Bol, name, (bool[])null) { }

        public DataValueFieldBool(string name, bool[] values) : base(ConstantTypes.EnumDataValueType.Bol, name, values) { }

        public DataValueFieldBool(string name, ushort size) : base(ConstantTypes.EnumDataValueType.Bol, name, size) { }
    }
}
