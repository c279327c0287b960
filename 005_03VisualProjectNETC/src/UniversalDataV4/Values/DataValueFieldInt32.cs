/*
 * Int32 array field value: the type is fixed to I32, the base adds Fld, and name, array or size
 * pass through unchanged.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldInt32 : DataValueFieldBase<int>
    {
        /// <summary>
        /// Starts with no array, so ValueCount is 0 until Values or CreateField supplies one.
        /// </summary>
        public DataValueFieldInt32() : base(ConstantTypes.EnumDataValueType.I32, string.Empty, (int[])null) { }

        public DataValueFieldInt32(string name) : base(ConstantTypes.EnumDataValueType.I32, name, (int[])null) { }

        public DataValueFieldInt32(string name, int[] values) : base(ConstantTypes.EnumDataValueType.I32, name, values) { }

        public DataValueFieldInt32(string name, ushort size) : base(ConstantTypes.EnumDataValueType.I32, name, size) { }
    }
}
