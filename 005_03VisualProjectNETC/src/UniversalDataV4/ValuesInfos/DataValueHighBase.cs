/*
 * Base for composite data values whose children are exposed as one array, ItemsAllBase. The base
 * property returns null and discards assignments; subclasses override it to map onto their own
 * item collections. The XML attributes on it give each listed child type a short element name
 * inside a VS array. Compare uses the same array to walk two trees in parallel, recursing through
 * each child's own Compare.
 */
using System.Collections.Generic;
using UniversalDataV4.Items;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesGraphics;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;
using UniversalDataV4.ValuesOthers;
using UniversalDataV4.ValuesItems;
using UniversalDataV4.Compare;
using UniversalDataV4.Convert;

namespace UniversalDataV4.ValuesInfos
{
    public class DataValueHighBase : DataValueExtBase
    {
        public DataValueHighBase()
        { }
        public DataValueHighBase(EnumDataValueType dataValueType)
            : base(dataValueType)
        { }
        public DataValueHighBase(EnumDataValueType dataValueType, string name)
            : base(dataValueType, name)
        { }
        /// <summary>
        /// XmlSerializer can write and read array elements only for the runtime types listed here,
        /// each paired with one short element name, so a child of an unlisted type makes
        /// serialization fail with InvalidOperationException. A new value class that can appear as
        /// a child needs its own line here with an element name not already in use.
        /// </summary>
        [XmlArray("VS")]
        [XmlArrayItem("DVInfDoc",typeof(DataValueInfoDoctor))]
        [XmlArrayItem("DVInfPat",typeof(DataValueInfoPatient))]
        [XmlArrayItem("DVInfVis",typeof(DataValueInfoVisit))]
        [XmlArrayItem("DVInfMes",typeof(DataValueInfoMeasure))]
        [XmlArrayItem("DVInfDev",typeof(DataValueInfoDevice))]
        [XmlArrayItem("DVInfSet",typeof(DataValueInfoSet))]
        [XmlArrayItem("DVInfLst",typeof(DataValueInfoList))]
        [XmlArrayItem("DVInfItms",typeof(DataValueInfoItems))]
        [XmlArrayItem("DVPrmBol",typeof(DataValuePrimitiveBool))]
        [XmlArrayItem("DVPrmByt",typeof(DataValuePrimitiveByte))]
        [XmlArrayItem("DVPrmI32",typeof(DataValuePrimitiveInt32))]
        [XmlArrayItem("DVPrmI64",typeof(DataValuePrimitiveInt64))]
        [XmlArrayItem("DVPrmDbl",typeof(DataValuePrimitiveDouble))]
        [XmlArrayItem("DVPrmStr",typeof(DataValuePrimitiveString))]
        [XmlArrayItem("DVPnt2DBol",typeof(DataValuePoint2DBool))]
        [XmlArrayItem("DVPnt2DByt",typeof(DataValuePoint2DByte))]
        [XmlArrayItem("DVPnt2DI32",typeof(DataValuePoint2DInt32))]
        [XmlArrayItem("DVPnt2DI64",typeof(DataValuePoint2DInt64))]
        [XmlArrayItem("DVPnt2DDbl",typeof(DataValuePoint2DDouble))]
        [XmlArrayItem("DVPnt2DStr",typeof(DataValuePoint2DString))]
        [XmlArrayItem("DVPnt3DBol",typeof(DataValuePoint3DBool))]
        [XmlArrayItem("DVPnt3DByt",typeof(DataValuePoint3DByte))]
        [XmlArrayItem("DVPnt3DI32",typeof(DataValuePoint3DInt32))]
        [XmlArrayItem("DVPnt3DI64",typeof(DataValuePoint3DInt64))]
        [XmlArrayItem("DVPnt3DDbl",typeof(DataValuePoint3DDouble))]
        [XmlArrayItem("DVPnt3DStr",typeof(DataValuePoint3DString))]
        [XmlArrayItem("DVMat2DBol",typeof(DataValueMatrix2DBool))]
        [XmlArrayItem("DVMat2DByt",typeof(DataValueMatrix2DByte))]
        [XmlArrayItem("DVMat2DI32",typeof(DataValueMatrix2DInt32))]
        [XmlArrayItem("DVMat2DI64",typeof(DataValueMatrix2DInt64))]
        [XmlArrayItem("DVMat2DDbl",typeof(DataValueMatrix2DDouble))]
        [XmlArrayItem("DVMat2DStr",typeof(DataValueMatrix2DString))]
        [XmlArrayItem("DVLstBol",typeof(DataValueListBool))]
        [XmlArrayItem("DVLstByt",typeof(DataValueListByte))]
        [XmlArrayItem("DVLstI32",typeof(DataValueListInt32))]
        [XmlArrayItem("DVLstI64",typeof(DataValueListInt64))]
        [XmlArrayItem("DVLstDbl",typeof(DataValueListDouble))]
        [XmlArrayItem("DVLstStr",typeof(DataValueListString))]
        [XmlArrayItem("DVItmsTimSpnPrmBol",typeof(DataValueItemsTimeSpanPrimitiveBool))]
        [XmlArrayItem("DVItmsTimSpaPrmByt",typeof(DataValueItemsTimeSpanPrimitiveByte))]
        [XmlArrayItem("DVItmsTimSpaPrmI32",typeof(DataValueItemsTimeSpanPrimitiveInt32))]
        [XmlArrayItem("DVItmsTimSpaPrmI64",typeof(DataValueItemsTimeSpanPrimitiveInt64))]
        [XmlArrayItem("DVItmsTimSpaPrmDbl",typeof(DataValueItemsTimeSpanPrimitiveDouble))]
        [XmlArrayItem("DVItmsTimSpaPrmStr",typeof(DataValueItemsTimeSpanPrimitiveString))]
        [XmlArrayItem("DVItmsTimSpaPnt2DBol",typeof(DataValueItemsTimeSpanPoint2DBool))]
        [XmlArrayItem("DVItmsTimSpaPnt2DByt",typeof(DataValueItemsTimeSpanPoint2DByte))]
        [XmlArrayItem("DVItmsTimSpaPnt2DI32",typeof(DataValueItemsTimeSpanPoint2DInt32))]
        [XmlArrayItem("DVItmsTimSpaPnt2DI64",typeof(DataValueItemsTimeSpanPoint2DInt64))]
        [XmlArrayItem("DVItmsTimSpaPnt2DDbl",typeof(DataValueItemsTimeSpanPoint2DDouble))]
        [XmlArrayItem("DVItmsTimSpaPnt2DStr",typeof(DataValueItemsTimeSpanPoint2DString))]
        [XmlArrayItem("DVItmsTimSpaPnt3DBol",typeof(DataValueItemsTimeSpanPoint3DBool))]
        [XmlArrayItem("DVItmsTimSpaPnt3DByt",typeof(DataValueItemsTimeSpanPoint3DByte))]
        [XmlArrayItem("DVItmsTimSpaPnt3DI32",typeof(DataValueItemsTimeSpanPoint3DInt32))]
        [XmlArrayItem("DVItmsTimSpaPnt3DI64",typeof(DataValueItemsTimeSpanPoint3DInt64))]
        [XmlArrayItem("DVItmsTimSpaPnt3DDbl",typeof(DataValueItemsTimeSpanPoint3DDouble))]
        [XmlArrayItem("DVItmsTimSpaPnt3DStr",typeof(DataValueItemsTimeSpanPoint3DString))]
        [XmlArrayItem("DVItmsNamePrmBol",typeof(DataValueItemsNamePrimitiveBool))]
        [XmlArrayItem("DVItmsNamePrmByt",typeof(DataValueItemsNamePrimitiveByte))]
        [XmlArrayItem("DVItmsNamePrmI32",typeof(DataValueItemsNamePrimitiveInt32))]
        [XmlArrayItem("DVItmsNamePrmI64",typeof(DataValueItemsNamePrimitiveInt64))]
        [XmlArrayItem("DVItmsNamePrmDbl",typeof(DataValueItemsNamePrimitiveDouble))]
        [XmlArrayItem("DVItmsNamePrmStr",typeof(DataValueItemsNamePrimitiveString))]
        [XmlArrayItem("DVDateTime",typeof(DataValueDateTime))]
        [XmlArrayItem("DVTimeSpan",typeof(DataValueTimeSpan))]
        [XmlArrayItem("DVVersion",typeof(DataValueVersion))]
        [XmlArrayItem("DVDevDesc",typeof(DataValueDeviceDesc))]
        [XmlArrayItem("DVGphColor",typeof(DataValueGraphicsColor))]
        [XmlArrayItem("DVGphRect",typeof(DataValueGraphicsRectangle))]
        [XmlArrayItem("DVGphBmpImg", typeof(DataValueBitmapImage))]
        [XmlArrayItem("DVGphImgBytes", typeof(DataValueImageBytes))]
        virtual public DataValueExtBase[] ItemsAllBase
        {
            // Default for classes without children: null, which Compare cannot take, so any
            // subclass reached by Compare must override this.
            get
            {
                return null;
            }
            // Assignments are dropped unless a subclass overrides the setter.
            set
            {
            }
        }
        /// <summary>
        /// Runs the inherited comparison first, then compares children by position. Both this and
        /// the target need a non-null ItemsAllBase, as the info subclasses provide. The cast throws
        /// InvalidCastException if the target is not a DataValueHighBase.
        /// </summary>
        public override void Compare(DataValueExtBase dataValueTarget, ref List<CompareResult> compareResult)
        {
            base.Compare(dataValueTarget, ref compareResult);
            DataValueHighBase target = (DataValueHighBase)dataValueTarget;
            // A count mismatch is reported once under the name ItemsCount and ends the comparison:
            // with 3 children against 2, one result is added and no child is compared.
            if (ItemsAllBase.Length != target.ItemsAllBase.Length)
            {
                compareResult.Add(new CompareResult { NameClass = this.GetType().Name, NameValue = "ItemsCount" });
                return;
            }
            int count = ItemsAllBase.Length;
            // Pairs children by index, so the same children in a different order are compared
            // against different partners. With 2 and 2 children, child 0 meets target child 0,
            // then child 1 meets child 1, each adding its own results to the shared list.
            for (int i = 0; i < count; i++)
            {
                ItemsAllBase[i].Compare(target.ItemsAllBase[i],ref compareResult);
            }
        }
    }
}
