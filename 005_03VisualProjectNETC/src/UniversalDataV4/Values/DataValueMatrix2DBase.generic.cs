/*
 * Stores the cells of a two-dimensional value in a T[,] array and keeps sizeX and sizeY matching
 * it. Values is hidden from XML; ValueXml instead flattens the cells to one space-separated string
 * and rebuilds them from it, using the sizes already set. Init, GetValue and the double
 * conversions all read the same array.
 */
using System.Text;
using System.Xml.Serialization;
using UniversalDataV4.Convert;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public abstract class DataValueMatrix2DBase<T> : DataValueMatrix2DBase
    {
        #region Constructor

        /// <summary>
        /// Uses the None tag; the concrete matrix classes shown call the three- or four-argument
        /// forms instead.
        /// </summary>
        public DataValueMatrix2DBase() : base(ConstantTypes.EnumDataValueType.None, string.Empty)
        { }
        public DataValueMatrix2DBase(
            ConstantTypes.EnumDataValueType valueType,
            string name
           ) : base(valueType, name)
        { }
        public DataValueMatrix2DBase(
            ConstantTypes.EnumDataValueType valueType,
            string name,
            T[,] values
           ) : base(valueType, name)
        {
            // The caller's array is stored by reference, not copied; with null the sizes keep
            // their default of 0.
            this.values = values;

            if (values != null) sizeX = (ushort)values.GetLength(0);
            if (values != null) sizeY = (ushort)values.GetLength(1);
        }
        public DataValueMatrix2DBase(
            ConstantTypes.EnumDataValueType valueType,
            string name,
            ushort sizeX,
            ushort sizeY
            ) : base(valueType, name)
        {
            values = new T[sizeX, sizeY];
            this.sizeX = sizeX;
            this.sizeY = sizeY;
        }

        #endregion

        #region Property

        protected T[,] values;
        [XmlIgnore]
        public T[,] Values
        {
            get { return values; }
            set
            {
                values = value;
                // Sizes follow the new array; a null assignment leaves the old sizes in place.
                if (values != null) sizeX = (ushort)values.GetLength(0);
                if (values != null) sizeY = (ushort)values.GetLength(1);
                change = true;
            }
        }
        [XmlElement("VS")]
        public string ValueXml
        {
            get 
            {
                StringBuilder sb = new StringBuilder();

                for (int x = 0; x < sizeX; x++)
                {
                    for (int y = 0; y < sizeY; y++)
                    {
                        // Order is x outer, y inner, each cell in XmlSmall format; a 2x2
                        // {{1,2},{3,4}} yields the tokens for 1, 2, 3, 4, and an empty matrix
                        // yields an empty string.
                        sb.Append(DataConvert.ValueToString((T)this.GetValue(x, y), DataConvert.EnumStringFormat.XmlSmall)).Append(" ");
                    }
                }
                if (sb.Length > 0)
                    sb.Remove(sb.Length - 1, 1);

                return sb.ToString();
            }

            set
            {
                // Allocation uses the current sizeX and sizeY, so they must be set first;
                // XmlSerializer reads the Sx and Sy attributes before this element.
                if (values == null)
                {
                    values = new T[this.sizeX, this.sizeY];
                }

                string[] values1 = value.Split(' ');
                for (int x = 0; x < this.sizeX; x++)
                {
                    for (int y = 0; y < this.sizeY; y++)
                    {
                        // Token y + x*sizeY inverts the getter's order: with sizeY 2, cell x=1,
                        // y=0 reads token 2. Fewer tokens than sizeX*sizeY throw
                        // IndexOutOfRangeException; extra tokens are ignored.
                        this.values[x,y] = DataConvert.ValueFromString<T>(
                            values1[y + x * this.sizeY],
                            DataConvert.EnumStringFormat.XmlSmall);
                    }
                }
            }
        }

        #endregion

        #region Metods

        public override void Init() 
        {
            if (values == null)
                values = new T[sizeX, sizeY];
        }

        public override object GetValue(int x, int y)
        {
            return this.Values[x, y];
        }

        public override double[,] GetAsDoubles()
        {
            double[,] result = new double[values.GetLength(0), values.GetLength(1)];
            for (int x = 0; x < this.sizeX; x++)
            {
                for (int y = 0; y < this.sizeY; y++)
                {
                    result[x, y] = System.Convert.ToDouble(values[x,y]);
                }
            }

            return result;
        }
        public override double ValueAsDouble(int x, int y)
        {
            return System.Convert.ToDouble(values[x, y]);
        }

        public override string ToString()
        {
            ToStringStart();

            sb.Append("SizeX = ").Append(sizeX).Append(", ");
            sb.Append("SizeY = ").Append(sizeY).Append(", ");
            sb.Append("Value = ").Append("...").Append(", ");

            ToStringEnd();
            return sb.ToString();
        }

        #endregion
    }
}
