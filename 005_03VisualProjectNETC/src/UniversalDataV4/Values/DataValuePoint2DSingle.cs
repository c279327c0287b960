/*
 * Represents a named 2D point with float coordinates, tagged as Sgl when handed to
 * DataValuePoint2DBase<float>. Clone builds its copy through the copy constructor, so the result
 * keeps this concrete type.
 */
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.Others;

namespace UniversalDataV4.Values
{
    public class DataValuePoint2DSingle : DataValuePoint2DBase<float>
    {
        /// <summary>
        /// An unnamed point gets string.Empty as its name and sits at 0,0.
        /// </summary>
        public DataValuePoint2DSingle() : base(ConstantTypes.EnumDataValueType.Sgl, string.Empty, 0f, 0f)
        {
        }
        public DataValuePoint2DSingle(string name) : base(ConstantTypes.EnumDataValueType.Sgl, name, 0f, 0f)
        {
        }
        public DataValuePoint2DSingle(string name, float valueX, float valueY) : base(ConstantTypes.EnumDataValueType.Sgl, name, valueX, valueY)
        {
        }
        public DataValuePoint2DSingle(DataValuePoint2DSingle source) : base(source)
        {
        }
        public override DataValueExtBase Clone()
        {
            return new DataValuePoint2DSingle(this);
        }
    }
}
