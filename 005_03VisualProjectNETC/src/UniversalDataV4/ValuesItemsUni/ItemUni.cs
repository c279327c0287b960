/*
 * Uni items: ItemUniBase stores a value type and a length fixed at construction, and
 * ItemNumberUniBase adds a 64-bit Number. ItemNumberUniBase<T> backs the values with a T array
 * allocated at that length. ItemDefaultDoubles takes its size from the caller, while
 * ItemIMU9Double fixes nine doubles and names each slot.
 */
using System;

namespace UniversalDataV4.ValuesItemsUni
{
    public class ItemUniBase
    {
        public ItemUniBase(Constants.Constants.EnumValueType valueType, int length) { ValueType = valueType; Length = length; }
        public Constants.Constants.EnumValueType ValueType { get; set; }
        public int Length { get; }
        /// <summary>
        /// Returns null until set; ItemNumberUniBase&lt;T&gt; overrides it with its typed array.
        /// </summary>
        public virtual object Values { get; set; }
        /// <summary>
        /// Returns 0 for every index unless a subclass overrides it.
        /// </summary>
        public virtual double GetValueAsDouble(int index) { return 0; }
    }

    public class ItemNumberUniBase : ItemUniBase
    {
        public ItemNumberUniBase(Constants.Constants.EnumValueType valueType, int length) : base(valueType, length) { }
        public Int64 Number { get; set; }
    }

    public class ItemNumberUniBase<T> : ItemNumberUniBase
    {
        public T[] values;
        public ItemNumberUniBase(Constants.Constants.EnumValueType valueType, int length) : base(valueType, length)
        {
            values = new T[length];
        }
        /// <summary>
        /// The setter throws InvalidCastException unless given a T[]. It keeps the array as given,
        /// so its size can differ from Length, which keeps its constructor value.
        /// </summary>
        public override object Values { get { return values; } set { values = (T[])value; } }
    }

    public class ItemDefaultDoubles : ItemNumberUniBase<double>
    {
        public ItemDefaultDoubles(int size) : base(Constants.Constants.EnumValueType.Double, size){ }
    }

    public class ItemIMU9Double : ItemNumberUniBase<double>
    {
        public ItemIMU9Double() : base(Constants.Constants.EnumValueType.Double, 9) { }
        /// <summary>
        /// Slots 0-2 hold Ax to Az, 3-5 Gx to Gz and 6-8 Mx to Mz. Each property reads and writes
        /// the shared array, so setting Ay also changes values[1].
        /// </summary>
        public double Ax { get { return values[0]; } set { values[0] = value; } }
        public double Ay { get { return values[1]; } set { values[1] = value; } }
        public double Az { get { return values[2]; } set { values[2] = value; } }
        public double Gx { get { return values[3]; } set { values[3] = value; } }
        public double Gy { get { return values[4]; } set { values[4] = value; } }
        public double Gz { get { return values[5]; } set { values[5] = value; } }
        public double Mx { get { return values[6]; } set { values[6] = value; } }
        public double My { get { return values[7]; } set { values[7] = value; } }
        public double Mz { get { return values[8]; } set { values[8] = value; } }
    }
}
