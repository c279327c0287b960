/*
 * Gives two-dimensional values a non-generic face: the sizes SizeX and SizeY, per-cell access and
 * conversion to doubles. The constructors add the Mat2D flag to the element tag, and the virtual
 * members return null or 0 until DataValueMatrix2DBase<T> overrides them. Compare runs the base
 * comparison, then checks the sizes, then each cell.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public abstract class DataValueMatrix2DBase : DataValueExtBase
    {
        #region Constructor

        public DataValueMatrix2DBase(
            ConstantTypes.EnumDataValueType valueType,
            string name
           ) : base(ConstantTypes.EnumDataValueType.Mat2D | valueType, name)
        { }
        /// <summary>
        /// Only this constructor sets the sizes; the other leaves both at 0.
        /// </summary>
        public DataValueMatrix2DBase(
            ConstantTypes.EnumDataValueType valueType,
            string name,
            ushort sizeX,
            ushort sizeY
            ) : base(ConstantTypes.EnumDataValueType.Mat2D | valueType, name)
        {
            this.sizeX = sizeX;
            this.sizeY = sizeY;
        }

        #endregion

        #region Property

        /// <summary>
        /// SizeX and SizeY are plain stored values; setting them does not resize any array held by
        /// a subclass.
        /// </summary>
        protected ushort sizeX;
        [XmlAttribute("Sx")]
        public ushort SizeX
        {
            get { return sizeX; }
            set { sizeX = value; }
        }
        protected ushort sizeY;
        [XmlAttribute("Sy")]
        public ushort SizeY
        {
            get { return sizeY; }
            set { sizeY = value; }
        }

        #endregion

        #region Metods

        public virtual object GetValue(int x, int y) { return null; }

        public virtual double[,] GetAsDoubles() { return null; }
        public virtual double ValueAsDouble(int x, int y) { return 0; }

        public override void Compare(DataValueExtBase dataValueTarget, ref List<Compare.CompareResult> compareResult)
        {
            base.Compare(dataValueTarget, ref compareResult);

            DataValueMatrix2DBase dataValueMatrix2DTarget = (DataValueMatrix2DBase)dataValueTarget;

            // Any size mismatch adds a single ItemsCount result and returns before any cell is
            // read.
            if ((this.SizeX != dataValueMatrix2DTarget.SizeX) || (this.SizeY != dataValueMatrix2DTarget.SizeY))
            {
                compareResult.Add(new Compare.CompareResult() { NameClass = this.GetType().Name, NameValue = "ItemsCount" });
                return;
            }

            // Cells are walked x outer, y inner; for example two 2x2 matrices that differ only at
            // x=1, y=0, with 3 and 4, add Item[1,0] (3 <> 4).
            for (int x = 0; x < this.SizeX; x++)
            {
                for (int y = 0; y < this.SizeY; y++)
                {
                    object value = this.GetValue(x, y);
                    object valueTarget = dataValueMatrix2DTarget.GetValue(x, y);

                    if (value.Equals(valueTarget)) continue;

                    compareResult.Add(new Compare.CompareResult()
                    {
                        NameClass = this.GetType().Name,
                        NameValue = "Item[" + x.ToString() + 
                            "," + y.ToString() +
                            "] (" + value.ToString() + 
                            " <> " + valueTarget.ToString() + ")"
                    });
                }
            }
        }

        #endregion
    }
}
