/*
 * Keeps a process-wide registry that maps an EnumDataValueType and a string identifier to a Type,
 * and builds value objects from it. The static constructor fills the registry with one built-in
 * class per enum value, each under the empty identifier, before any other static member can run.
 * Add and Set create the table for an enum value on demand, then insert into it or overwrite it.
 * GetType looks the pair up, and GetInstance turns the Type it finds into a DataValueExtBase
 * through the parameterless constructor. All callers share the one static dictionary, so a
 * registration made anywhere is seen by every later lookup.
 */
using System;
using System.Collections.Generic;

using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesOthers;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.ValuesGraphics;


namespace UniversalDataV3.Others
{
    /// <summary>
    /// All members shown are static, so the class is used through its type name and an instance
    /// carries no state.
    /// </summary>
    public class TableOfClasses
    {
        /// <summary>
        /// Table from identifier to Type for a single enum value; one exists for each
        /// EnumDataValueType that has been registered.
        /// </summary>
        private class OneItems
        {
            /// <summary>
            /// Keys use the dictionary's default ordinal comparison, so "abc" and "ABC" are
            /// separate entries; a null identifier makes ContainsKey throw ArgumentNullException.
            /// </summary>
            private Dictionary<string, Type> items = new Dictionary<string, Type>();

            /// <summary>
            /// Insert-only: an identifier that already exists keeps its Type and the call returns
            /// false, so the first registration wins.
            /// </summary>
            public bool Add(string userIdent, Type type)
            {
                if (items.ContainsKey(userIdent))
                {
                    return false;
                }
                else
                {
                    items.Add(userIdent, type);
                    return true;
                }
            }

            /// <summary>
            /// Inserts or replaces, and returns true in both branches, so the result does not tell
            /// which one happened.
            /// </summary>
            public bool Set(string userIdent, Type type)
            {
                if (items.ContainsKey(userIdent))
                {
                    items[userIdent] = type;
                    return true;
                }
                else
                {
                    items.Add(userIdent, type);
                    return true;
                }
            }

            /// <summary>
            /// Overloads object.GetType() by taking a string; an unknown identifier gives null
            /// instead of throwing, and the outer GetType and GetInstance pass that null on.
            /// </summary>
            public Type GetType(string userIdent)
            {
                if (items.ContainsKey(userIdent))
                {
                    return items[userIdent];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Outer map from enum value to its identifier table; the code shown only adds entries and
        /// never removes them.
        /// </summary>
        static Dictionary<EnumDataValueType, OneItems> typeToItems = new Dictionary<EnumDataValueType,OneItems>();

        /// <summary>
        /// Runs once before the first use of any static member, so every built-in entry is in place
        /// before a caller's Add, Set or GetType. Because it goes through Add, a later
        /// Add(EnumDataValueType.PrmBool, string.Empty, someType) returns false and keeps
        /// DataValuePrimitiveBool, while Set with the same arguments replaces it.
        /// </summary>
        static TableOfClasses()
        {

            // Prm values map to the DataValuePrimitive classes of the same element type.
            Add(EnumDataValueType.PrmBool, string.Empty, typeof(DataValuePrimitiveBool));
            Add(EnumDataValueType.PrmByte, string.Empty, typeof(DataValuePrimitiveByte));
            Add(EnumDataValueType.PrmInt32, string.Empty, typeof(DataValuePrimitiveInt32));
            Add(EnumDataValueType.PrmInt64, string.Empty, typeof(DataValuePrimitiveInt64));
            Add(EnumDataValueType.PrmDouble, string.Empty, typeof(DataValuePrimitiveDouble));
            Add(EnumDataValueType.PrmString, string.Empty, typeof(DataValuePrimitiveString));
            Add(EnumDataValueType.PrmPercts, string.Empty, typeof(DataValuePrimitivePercents));

            // Pnt2D values map to DataValuePoint2D classes, one per element type.
            Add(EnumDataValueType.Pnt2DBool, string.Empty, typeof(DataValuePoint2DBool));
            Add(EnumDataValueType.Pnt2DByte, string.Empty, typeof(DataValuePoint2DByte));
            Add(EnumDataValueType.Pnt2DInt32, string.Empty, typeof(DataValuePoint2DInt32));
            Add(EnumDataValueType.Pnt2DInt64, string.Empty, typeof(DataValuePoint2DInt64));
            Add(EnumDataValueType.Pnt2DDouble, string.Empty, typeof(DataValuePoint2DDouble));
            Add(EnumDataValueType.Pnt2DString, string.Empty, typeof(DataValuePoint2DString));

            // Pnt3D values map to DataValuePoint3D classes in the same order of element types.
            Add(EnumDataValueType.Pnt3DBool, string.Empty, typeof(DataValuePoint3DBool));
            Add(EnumDataValueType.Pnt3DByte, string.Empty, typeof(DataValuePoint3DByte));
            Add(EnumDataValueType.Pnt3DInt32, string.Empty, typeof(DataValuePoint3DInt32));
            Add(EnumDataValueType.Pnt3DInt64, string.Empty, typeof(DataValuePoint3DInt64));
            Add(EnumDataValueType.Pnt3DDouble, string.Empty, typeof(DataValuePoint3DDouble));
            Add(EnumDataValueType.Pnt3DString, string.Empty, typeof(DataValuePoint3DString));

            // Fld values map to DataValueField classes.
            Add(EnumDataValueType.FldBool, string.Empty, typeof(DataValueFieldBool));
            Add(EnumDataValueType.FldByte, string.Empty, typeof(DataValueFieldByte));
            Add(EnumDataValueType.FldInt32, string.Empty, typeof(DataValueFieldInt32));
            Add(EnumDataValueType.FldInt64, string.Empty, typeof(DataValueFieldInt64));
            Add(EnumDataValueType.FldDouble, string.Empty, typeof(DataValueFieldDouble));
            Add(EnumDataValueType.FldString, string.Empty, typeof(DataValueFieldString));

            // Lst values map to DataValueList classes.
            Add(EnumDataValueType.LstBool, string.Empty, typeof(DataValueListBool));
            Add(EnumDataValueType.LstByte, string.Empty, typeof(DataValueListByte));
            Add(EnumDataValueType.LstInt32, string.Empty, typeof(DataValueListInt32));
            Add(EnumDataValueType.LstInt64, string.Empty, typeof(DataValueListInt64));
            Add(EnumDataValueType.LstDouble, string.Empty, typeof(DataValueListDouble));
            Add(EnumDataValueType.LstString, string.Empty, typeof(DataValueListString));


            // These classes are named through ValuesItems, which C# resolves relative to the
            // enclosing UniversalDataV3 namespace because that namespace is not imported above.
            Add(EnumDataValueType.ItemsTimeSpanPrmBool, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPrimitiveBool));
            Add(EnumDataValueType.ItemsTimeSpanPrmByte, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPrimitiveByte));
            Add(EnumDataValueType.ItemsTimeSpanPrmInt32, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPrimitiveInt32));
            Add(EnumDataValueType.ItemsTimeSpanPrmInt64, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPrimitiveInt64));
            Add(EnumDataValueType.ItemsTimeSpanPrmDouble, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPrimitiveDouble));
            Add(EnumDataValueType.ItemsTimeSpanPrmString, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPrimitiveString));

            Add(EnumDataValueType.ItemsTimeSpanPnt2DBool, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint2DBool));
            Add(EnumDataValueType.ItemsTimeSpanPnt2DByte, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint2DByte));
            Add(EnumDataValueType.ItemsTimeSpanPnt2DInt32, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint2DInt32));
            Add(EnumDataValueType.ItemsTimeSpanPnt2DInt64, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint2DInt64));
            Add(EnumDataValueType.ItemsTimeSpanPnt2DDouble, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint2DDouble));
            Add(EnumDataValueType.ItemsTimeSpanPnt2DString, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint2DString));

            Add(EnumDataValueType.ItemsTimeSpanPnt3DBool, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint3DBool));
            Add(EnumDataValueType.ItemsTimeSpanPnt3DByte, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint3DByte));
            Add(EnumDataValueType.ItemsTimeSpanPnt3DInt32, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint3DInt32));
            Add(EnumDataValueType.ItemsTimeSpanPnt3DInt64, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint3DInt64));
            Add(EnumDataValueType.ItemsTimeSpanPnt3DDouble, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint3DDouble));
            Add(EnumDataValueType.ItemsTimeSpanPnt3DString, string.Empty, typeof(ValuesItems.DataValueItemsTimeSpanPoint3DString));


            // ItemsName and ItemsNumber values follow the same pattern, with one class per element
            // type.
            Add(EnumDataValueType.ItemsNamePrmBool, string.Empty, typeof(ValuesItems.DataValueItemsNamePrimitiveBool));
            Add(EnumDataValueType.ItemsNamePrmByte, string.Empty, typeof(ValuesItems.DataValueItemsNamePrimitiveByte));
            Add(EnumDataValueType.ItemsNamePrmInt32, string.Empty, typeof(ValuesItems.DataValueItemsNamePrimitiveInt32));
            Add(EnumDataValueType.ItemsNamePrmInt64, string.Empty, typeof(ValuesItems.DataValueItemsNamePrimitiveInt64));
            Add(EnumDataValueType.ItemsNamePrmDouble, string.Empty, typeof(ValuesItems.DataValueItemsNamePrimitiveDouble));
            Add(EnumDataValueType.ItemsNamePrmString, string.Empty, typeof(ValuesItems.DataValueItemsNamePrimitiveString));

            Add(EnumDataValueType.ItemsNumberPrmBool, string.Empty, typeof(ValuesItems.DataValueItemsNumberPrimitiveBool));
            Add(EnumDataValueType.ItemsNumberPrmByte, string.Empty, typeof(ValuesItems.DataValueItemsNumberPrimitiveByte));
            Add(EnumDataValueType.ItemsNumberPrmInt32, string.Empty, typeof(ValuesItems.DataValueItemsNumberPrimitiveInt32));
            Add(EnumDataValueType.ItemsNumberPrmInt64, string.Empty, typeof(ValuesItems.DataValueItemsNumberPrimitiveInt64));
            Add(EnumDataValueType.ItemsNumberPrmDouble, string.Empty, typeof(ValuesItems.DataValueItemsNumberPrimitiveDouble));
            Add(EnumDataValueType.ItemsNumberPrmString, string.Empty, typeof(ValuesItems.DataValueItemsNumberPrimitiveString));

            Add(EnumDataValueType.ItemsNumberPnt3DBool, string.Empty, typeof(ValuesItems.DataValueItemsNumberPoint3DBool));
            Add(EnumDataValueType.ItemsNumberPnt3DByte, string.Empty, typeof(ValuesItems.DataValueItemsNumberPoint3DByte));
            Add(EnumDataValueType.ItemsNumberPnt3DInt32, string.Empty, typeof(ValuesItems.DataValueItemsNumberPoint3DInt32));
            Add(EnumDataValueType.ItemsNumberPnt3DInt64, string.Empty, typeof(ValuesItems.DataValueItemsNumberPoint3DInt64));
            Add(EnumDataValueType.ItemsNumberPnt3DDouble, string.Empty, typeof(ValuesItems.DataValueItemsNumberPoint3DDouble));
            Add(EnumDataValueType.ItemsNumberPnt3DString, string.Empty, typeof(ValuesItems.DataValueItemsNumberPoint3DString));


            // Mat2D and Mat3D values map to the DataValueMatrix2D and DataValueMatrix3D classes.
            Add(EnumDataValueType.Mat2DBool, string.Empty, typeof(DataValueMatrix2DBool));
            Add(EnumDataValueType.Mat2DByte, string.Empty, typeof(DataValueMatrix2DByte));
            Add(EnumDataValueType.Mat2DInt32, string.Empty, typeof(DataValueMatrix2DInt32));
            Add(EnumDataValueType.Mat2DInt64, string.Empty, typeof(DataValueMatrix2DInt64));
            Add(EnumDataValueType.Mat2DDouble, string.Empty, typeof(DataValueMatrix2DDouble));
            Add(EnumDataValueType.Mat2DString, string.Empty, typeof(DataValueMatrix2DString));

            Add(EnumDataValueType.Mat3DBool, string.Empty, typeof(DataValueMatrix3DBool));
            Add(EnumDataValueType.Mat3DByte, string.Empty, typeof(DataValueMatrix3DByte));
            Add(EnumDataValueType.Mat3DInt32, string.Empty, typeof(DataValueMatrix3DInt32));
            Add(EnumDataValueType.Mat3DInt64, string.Empty, typeof(DataValueMatrix3DInt64));
            Add(EnumDataValueType.Mat3DDouble, string.Empty, typeof(DataValueMatrix3DDouble));
            Add(EnumDataValueType.Mat3DString, string.Empty, typeof(DataValueMatrix3DString));

            // These enum values each have a single class with no variants by element type.
            Add(EnumDataValueType.DateTime, string.Empty, typeof(DataValueDateTime));
            Add(EnumDataValueType.TimeSpan, string.Empty, typeof(DataValueTimeSpan));
            Add(EnumDataValueType.Version, string.Empty, typeof(DataValueVersion));
            Add(EnumDataValueType.DevDesc, string.Empty, typeof(DataValueDeviceDesc));
            Add(EnumDataValueType.BitmapImage, string.Empty, typeof(DataValueBitmapImage));
            Add(EnumDataValueType.ImageBytes, string.Empty, typeof(DataValueImageBytes));


            // Info and Gph values map to classes from the ValuesInfos and ValuesGraphics
            // namespaces imported above.
            Add(EnumDataValueType.ItemsInfo, string.Empty, typeof(DataValueInfoItems));
            Add(EnumDataValueType.DataListInfo, string.Empty, typeof(DataValueInfoList));
            Add(EnumDataValueType.DataSetInfo, string.Empty, typeof(DataValueInfoSet));
            Add(EnumDataValueType.DeviceInfo, string.Empty, typeof(DataValueInfoDevice));
            Add(EnumDataValueType.MeasureInfo, string.Empty, typeof(DataValueInfoMeasure));
            Add(EnumDataValueType.VisitInfo, string.Empty, typeof(DataValueInfoVisit));
            Add(EnumDataValueType.PatientInfo, string.Empty, typeof(DataValueInfoPatient));
            Add(EnumDataValueType.DoctorInfo, string.Empty, typeof(DataValueInfoDoctor));
            Add(EnumDataValueType.GphColor, string.Empty, typeof(DataValueGraphicsColor));
            Add(EnumDataValueType.GphLines, string.Empty, typeof(DataValueGraphicsLines));
            Add(EnumDataValueType.GphRect, string.Empty, typeof(DataValueGraphicsRectangle));

            // A second run of element types (UInt16, UInt32, UInt64, Int8, Int16, Single) for the
            // Prm, Pnt2D, Pnt3D, Lst, Mat2D and Mat3D families; the dictionary lookup does not
            // depend on registration order.
            Add(EnumDataValueType.PrmUInt16, string.Empty, typeof(DataValuePrimitiveUInt16));
            Add(EnumDataValueType.PrmUInt32, string.Empty, typeof(DataValuePrimitiveUInt32));
            Add(EnumDataValueType.PrmUInt64, string.Empty, typeof(DataValuePrimitiveUInt64));
            Add(EnumDataValueType.PrmInt8, string.Empty, typeof(DataValuePrimitiveInt8));
            Add(EnumDataValueType.PrmInt16, string.Empty, typeof(DataValuePrimitiveInt16));
            Add(EnumDataValueType.PrmSingle, string.Empty, typeof(DataValuePrimitiveSingle));

            Add(EnumDataValueType.Pnt2DUInt16, string.Empty, typeof(DataValuePoint2DUInt16));
            Add(EnumDataValueType.Pnt2DUInt32, string.Empty, typeof(DataValuePoint2DUInt32));
            Add(EnumDataValueType.Pnt2DUInt64, string.Empty, typeof(DataValuePoint2DUInt64));
            Add(EnumDataValueType.Pnt2DInt8, string.Empty, typeof(DataValuePoint2DInt8));
            Add(EnumDataValueType.Pnt2DInt16, string.Empty, typeof(DataValuePoint2DInt16));
            Add(EnumDataValueType.Pnt2DSingle, string.Empty, typeof(DataValuePoint2DSingle));

            Add(EnumDataValueType.Pnt3DUInt16, string.Empty, typeof(DataValuePoint3DUInt16));
            Add(EnumDataValueType.Pnt3DUInt32, string.Empty, typeof(DataValuePoint3DUInt32));
            Add(EnumDataValueType.Pnt3DUInt64, string.Empty, typeof(DataValuePoint3DUInt64));
            Add(EnumDataValueType.Pnt3DInt8, string.Empty, typeof(DataValuePoint3DInt8));
            Add(EnumDataValueType.Pnt3DInt16, string.Empty, typeof(DataValuePoint3DInt16));
            Add(EnumDataValueType.Pnt3DSingle, string.Empty, typeof(DataValuePoint3DSingle));


            Add(EnumDataValueType.LstUInt16, string.Empty, typeof(DataValueListUInt16));
            Add(EnumDataValueType.LstUInt32, string.Empty, typeof(DataValueListUInt32));
            Add(EnumDataValueType.LstUInt64, string.Empty, typeof(DataValueListUInt64));
            Add(EnumDataValueType.LstInt8, string.Empty, typeof(DataValueListInt8));
            Add(EnumDataValueType.LstInt16, string.Empty, typeof(DataValueListInt16));
            Add(EnumDataValueType.LstSingle, string.Empty, typeof(DataValueListSingle));

            Add(EnumDataValueType.Mat2DUInt16, string.Empty, typeof(DataValueMatrix2DUInt16));
            Add(EnumDataValueType.Mat2DUInt32, string.Empty, typeof(DataValueMatrix2DUInt32));
            Add(EnumDataValueType.Mat2DUInt64, string.Empty, typeof(DataValueMatrix2DUInt64));
            Add(EnumDataValueType.Mat2DInt8, string.Empty, typeof(DataValueMatrix2DInt8));
            Add(EnumDataValueType.Mat2DInt16, string.Empty, typeof(DataValueMatrix2DInt16));
            Add(EnumDataValueType.Mat2DSingle, string.Empty, typeof(DataValueMatrix2DSingle));


            Add(EnumDataValueType.Mat3DUInt16, string.Empty, typeof(DataValueMatrix3DUInt16));
            Add(EnumDataValueType.Mat3DUInt32, string.Empty, typeof(DataValueMatrix3DUInt32));
            Add(EnumDataValueType.Mat3DUInt64, string.Empty, typeof(DataValueMatrix3DUInt64));
            Add(EnumDataValueType.Mat3DInt8, string.Empty, typeof(DataValueMatrix3DInt8));
            Add(EnumDataValueType.Mat3DInt16, string.Empty, typeof(DataValueMatrix3DInt16));
            Add(EnumDataValueType.Mat3DSingle, string.Empty, typeof(DataValueMatrix3DSingle));
        }

        /// <summary>
        /// Добавление пользовательских классов для существующего типа данных
        /// </summary>
        /// <param name="dataValueType"></param>
        /// <param name="userIdent"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        static public bool Add(EnumDataValueType dataValueType, string userIdent, Type type)
        {
            // Creates the inner table on first use of an enum value, so a user identifier can be
            // registered even for an enum value that has no built-in entry.
            if (!typeToItems.ContainsKey(dataValueType))
            {
                typeToItems.Add(dataValueType, new OneItems());
            }

            OneItems items = typeToItems[dataValueType];
            // Passes on the inner Add's result: false when this identifier is already taken for
            // this enum value, with the existing Type left in place.
            return items.Add(userIdent, type);
        }

        /// <summary>
        /// нельзя изменять Convert-и и Base-ы потому что идет привязка к ним в классах
        /// </summary>
        /// <param name="dataValueType"></param>
        /// <param name="userIdent"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        static public bool Set(EnumDataValueType dataValueType, string userIdent, Type type)
        {
            // Same lazy creation as Add, so Set can also register a pair that did not exist
            // before.
            if (!typeToItems.ContainsKey(dataValueType))
            {
                typeToItems.Add(dataValueType, new OneItems());
            }

            OneItems items = typeToItems[dataValueType];
            // Returns true whether it inserted or overwrote.
            return items.Set(userIdent, type);
        }

        static public Type GetType(EnumDataValueType dataValueType, string userIdent)
        {
            // An enum value that was never registered yields null without creating an empty table,
            // so lookups leave the registry unchanged.
            if (!typeToItems.ContainsKey(dataValueType)) return null;
            OneItems items = typeToItems[dataValueType];
            // Also gives null when the enum value is known but the identifier is not. For example,
            // GetType(EnumDataValueType.PrmInt32, "custom") with no earlier Add returns null,
            // while GetType(EnumDataValueType.PrmInt32, string.Empty) returns
            // typeof(DataValuePrimitiveInt32).
            return items.GetType(userIdent);
        }

        static public DataValueExtBase GetInstance(EnumDataValueType dataValueType, string userIdent)
        {
            Type type = GetType(dataValueType, userIdent);
            // An unregistered pair returns null here before any construction, so it never reaches
            // Activator.
            if (type == null) return null;

            // The object built here is not kept; if construction fails, the exception text goes to
            // DataExceptions.MessageDialog and execution continues below.
            try
            {
                Activator.CreateInstance(type);
            }
            catch (Exception e)
            {

                UniversalDataV3.Exceptions.DataExceptions.MessageDialog(e.ToString(), "AAA");
            }
            
            
            // The returned instance comes from this separate CreateInstance call. The cast throws
            // InvalidCastException when the registered Type does not derive from DataValueExtBase,
            // because Add and Set accept any Type without checking it.
            return (DataValueExtBase)Activator.CreateInstance(type);
        }


    }

 

}
