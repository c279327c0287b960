/*
 * Maps a value-type code plus a user identifier to the concrete class for that value, so a value
 * object can be created from its code at run time. Each code owns a nested table from identifier
 * to Type. The static constructor fills these tables with the built-in classes under the
 * string.Empty identifier before any static member runs. Add keeps the first registration for a
 * key while Set overwrites it, GetType returns null for unknown pairs, and GetInstance turns the
 * found Type into a new object through its parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace UniversalDataV4.Others
{
    using UniversalDataV4.Exceptions;
    using static UniversalDataV4.Constants.ConstantTypes;
    using UniversalDataV4.Values;
    using UniversalDataV4.ValuesGraphics;
    using UniversalDataV4.ValuesInfos;
    using UniversalDataV4.ValuesItems;
    using UniversalDataV4.ValuesOthers;

    public class TableOfClasses
    {
        /// <summary>
        /// Stores the registrations of a single type code keyed by user identifier. The default
        /// string comparer makes keys case-sensitive and ordinal, so "abc" and "ABC" are separate
        /// entries, and a null identifier throws ArgumentNullException from ContainsKey.
        /// </summary>
        private class OneItems
        {
            private Dictionary<string, Type> items = new Dictionary<string, Type>();
            /// <summary>
            /// Returns false and keeps the existing Type when the identifier is already present, so
            /// the first registration wins.
            /// </summary>
            public bool Add(string userIdent, Type type)
            {
                if (items.ContainsKey(userIdent))
                    return false;

                items.Add(userIdent, type);

                return true;
            }
            /// <summary>
            /// Returns true in both branches: it inserts a new key or replaces the Type of an
            /// existing one.
            /// </summary>
            public bool Set(string userIdent, Type type)
            {
                if (items.ContainsKey(userIdent))
                {
                    items[userIdent] = type;
                    return true;
                }

                items.Add(userIdent, type);

                return true;
            }
            /// <summary>
            /// Returns null for a missing identifier instead of the KeyNotFoundException the
            /// indexer alone would throw.
            /// </summary>
            public Type GetType(string userIdent)
            {
                if (items.ContainsKey(userIdent))
                    return items[userIdent];
                return null;
            }
        }

        /// <summary>
        /// Static and shared by all callers for the lifetime of the process. It holds no lock, so
        /// callers that register from several threads after startup must coordinate the
        /// registrations themselves.
        /// </summary>
        static Dictionary<EnumDataValueType, OneItems> typeToItems;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so GetType and
        /// GetInstance see the built-in classes even on their first call.
        /// </summary>
        static TableOfClasses()
        {
            // Must be created before the Add calls below, because Add dereferences it.
            typeToItems = new Dictionary<EnumDataValueType, OneItems>();

            // Every built-in class is registered under string.Empty, so a lookup for a built-in
            // must pass that same identifier. Because Add keeps the first Type for a key, a later
            // Add for one of these codes with string.Empty returns false and leaves the built-in
            // in place; replacing it needs Set.
            Add(EnumDataValueType.PrmBol, string.Empty, typeof(DataValuePrimitiveBool));
            Add(EnumDataValueType.PrmByt, string.Empty, typeof(DataValuePrimitiveByte));
            Add(EnumDataValueType.PrmI32, string.Empty, typeof(DataValuePrimitiveInt32));
            Add(EnumDataValueType.PrmI64, string.Empty, typeof(DataValuePrimitiveInt64));
            Add(EnumDataValueType.PrmDbl, string.Empty, typeof(DataValuePrimitiveDouble));
            Add(EnumDataValueType.PrmStr, string.Empty, typeof(DataValuePrimitiveString));
            Add(EnumDataValueType.PrmPrc, string.Empty, typeof(DataValuePrimitivePercents));

            Add(EnumDataValueType.Pnt2DBol, string.Empty, typeof(DataValuePoint2DBool));
            Add(EnumDataValueType.Pnt2DByt, string.Empty, typeof(DataValuePoint2DByte));
            Add(EnumDataValueType.Pnt2DI32, string.Empty, typeof(DataValuePoint2DInt32));
            Add(EnumDataValueType.Pnt2DI64, string.Empty, typeof(DataValuePoint2DInt64));
            Add(EnumDataValueType.Pnt2DDbl, string.Empty, typeof(DataValuePoint2DDouble));
            Add(EnumDataValueType.Pnt2DStr, string.Empty, typeof(DataValuePoint2DString));

            Add(EnumDataValueType.Pnt3DBol, string.Empty, typeof(DataValuePoint3DBool));
            Add(EnumDataValueType.Pnt3DByt, string.Empty, typeof(DataValuePoint3DByte));
            Add(EnumDataValueType.Pnt3DI32, string.Empty, typeof(DataValuePoint3DInt32));
            Add(EnumDataValueType.Pnt3DI64, string.Empty, typeof(DataValuePoint3DInt64));
            Add(EnumDataValueType.Pnt3DDbl, string.Empty, typeof(DataValuePoint3DDouble));
            Add(EnumDataValueType.Pnt3DStr, string.Empty, typeof(DataValuePoint3DString));

            Add(EnumDataValueType.FldBol, string.Empty, typeof(DataValueFieldBool));
            Add(EnumDataValueType.FldByt, string.Empty, typeof(DataValueFieldByte));
            Add(EnumDataValueType.FldI32, string.Empty, typeof(DataValueFieldInt32));
            Add(EnumDataValueType.FldI64, string.Empty, typeof(DataValueFieldInt64));
            Add(EnumDataValueType.FldDbl, string.Empty, typeof(DataValueFieldDouble));
            Add(EnumDataValueType.FldStr, string.Empty, typeof(DataValueFieldString));

            Add(EnumDataValueType.LstBol, string.Empty, typeof(DataValueListBool));
            Add(EnumDataValueType.LstByt, string.Empty, typeof(DataValueListByte));
            Add(EnumDataValueType.LstI32, string.Empty, typeof(DataValueListInt32));
            Add(EnumDataValueType.LstI64, string.Empty, typeof(DataValueListInt64));
            Add(EnumDataValueType.LstDbl, string.Empty, typeof(DataValueListDouble));
            Add(EnumDataValueType.LstStr, string.Empty, typeof(DataValueListString));

            Add(EnumDataValueType.ItmsTmsPrmBol, string.Empty, typeof(DataValueItemsTimeSpanPrimitiveBool));
            Add(EnumDataValueType.ItmsTmsPrmByt, string.Empty, typeof(DataValueItemsTimeSpanPrimitiveByte));
            Add(EnumDataValueType.ItmsTmsPrmI32, string.Empty, typeof(DataValueItemsTimeSpanPrimitiveInt32));
            Add(EnumDataValueType.ItmsTmsPrmI64, string.Empty, typeof(DataValueItemsTimeSpanPrimitiveInt64));
            Add(EnumDataValueType.ItmsTmsPrmDbl, string.Empty, typeof(DataValueItemsTimeSpanPrimitiveDouble));
            Add(EnumDataValueType.ItmsTmsPrmStr, string.Empty, typeof(DataValueItemsTimeSpanPrimitiveString));

            Add(EnumDataValueType.ItmsTmsPnt2DBol, string.Empty, typeof(DataValueItemsTimeSpanPoint2DBool));
            Add(EnumDataValueType.ItmsTmsPnt2DByt, string.Empty, typeof(DataValueItemsTimeSpanPoint2DByte));
            Add(EnumDataValueType.ItmsTmsPnt2DI32, string.Empty, typeof(DataValueItemsTimeSpanPoint2DInt32));
            Add(EnumDataValueType.ItmsTmsPnt2DI64, string.Empty, typeof(DataValueItemsTimeSpanPoint2DInt64));
            Add(EnumDataValueType.ItmsTmsPnt2DDbl, string.Empty, typeof(DataValueItemsTimeSpanPoint2DDouble));
            Add(EnumDataValueType.ItmsTmsPnt2DStr, string.Empty, typeof(DataValueItemsTimeSpanPoint2DString));

            Add(EnumDataValueType.ItmsTmsPnt3DBol, string.Empty, typeof(DataValueItemsTimeSpanPoint3DBool));
            Add(EnumDataValueType.ItmsTmsPnt3DByt, string.Empty, typeof(DataValueItemsTimeSpanPoint3DByte));
            Add(EnumDataValueType.ItmsTmsPnt3DI32, string.Empty, typeof(DataValueItemsTimeSpanPoint3DInt32));
            Add(EnumDataValueType.ItmsTmsPnt3DI64, string.Empty, typeof(DataValueItemsTimeSpanPoint3DInt64));
            Add(EnumDataValueType.ItmsTmsPnt3DDbl, string.Empty, typeof(DataValueItemsTimeSpanPoint3DDouble));
            Add(EnumDataValueType.ItmsTmsPnt3DStr, string.Empty, typeof(DataValueItemsTimeSpanPoint3DString));


            Add(EnumDataValueType.ItmsNamPrmBol, string.Empty, typeof(DataValueItemsNamePrimitiveBool));
            Add(EnumDataValueType.ItmsNamPrmByt, string.Empty, typeof(DataValueItemsNamePrimitiveByte));
            Add(EnumDataValueType.ItmsNamPrmI32, string.Empty, typeof(DataValueItemsNamePrimitiveInt32));
            Add(EnumDataValueType.ItmsNamPrmI64, string.Empty, typeof(DataValueItemsNamePrimitiveInt64));
            Add(EnumDataValueType.ItmsNamPrmDbl, string.Empty, typeof(DataValueItemsNamePrimitiveDouble));
            Add(EnumDataValueType.ItmsNamPrmStr, string.Empty, typeof(DataValueItemsNamePrimitiveString));

            Add(EnumDataValueType.ItmsNumPrmBol, string.Empty, typeof(DataValueItemsNumberPrimitiveBool));
            Add(EnumDataValueType.ItmsNumPrmByt, string.Empty, typeof(DataValueItemsNumberPrimitiveByte));
            Add(EnumDataValueType.ItmsNumPrmI32, string.Empty, typeof(DataValueItemsNumberPrimitiveInt32));
            Add(EnumDataValueType.ItmsNumPrmI64, string.Empty, typeof(DataValueItemsNumberPrimitiveInt64));
            Add(EnumDataValueType.ItmsNumPrmDbl, string.Empty, typeof(DataValueItemsNumberPrimitiveDouble));
            Add(EnumDataValueType.ItmsNumPrmStr, string.Empty, typeof(DataValueItemsNumberPrimitiveString));

            Add(EnumDataValueType.ItmsNumPnt3DBol, string.Empty, typeof(DataValueItemsNumberPoint3DBool));
            Add(EnumDataValueType.ItmsNumPnt3DByt, string.Empty, typeof(DataValueItemsNumberPoint3DByte));
            Add(EnumDataValueType.ItmsNumPnt3DI32, string.Empty, typeof(DataValueItemsNumberPoint3DInt32));
            Add(EnumDataValueType.ItmsNumPnt3DI64, string.Empty, typeof(DataValueItemsNumberPoint3DInt64));
            Add(EnumDataValueType.ItmsNumPnt3DDbl, string.Empty, typeof(DataValueItemsNumberPoint3DDouble));
            Add(EnumDataValueType.ItmsNumPnt3DStr, string.Empty, typeof(DataValueItemsNumberPoint3DString));

            Add(EnumDataValueType.ItmsNumFldI32, string.Empty, typeof(DataValueItemsNumberFieldInt32));

            Add(EnumDataValueType.Mat2DBol, string.Empty, typeof(DataValueMatrix2DBool));
            Add(EnumDataValueType.Mat2DByt, string.Empty, typeof(DataValueMatrix2DByte));
            Add(EnumDataValueType.Mat2DI32, string.Empty, typeof(DataValueMatrix2DInt32));
            Add(EnumDataValueType.Mat2DI64, string.Empty, typeof(DataValueMatrix2DInt64));
            Add(EnumDataValueType.Mat2DDbl, string.Empty, typeof(DataValueMatrix2DDouble));
            Add(EnumDataValueType.Mat2DStr, string.Empty, typeof(DataValueMatrix2DString));

            Add(EnumDataValueType.Mat3DBol, string.Empty, typeof(DataValueMatrix3DBool));
            Add(EnumDataValueType.Mat3DByt, string.Empty, typeof(DataValueMatrix3DByte));
            Add(EnumDataValueType.Mat3DI32, string.Empty, typeof(DataValueMatrix3DInt32));
            Add(EnumDataValueType.Mat3DI64, string.Empty, typeof(DataValueMatrix3DInt64));
            Add(EnumDataValueType.Mat3DDbl, string.Empty, typeof(DataValueMatrix3DDouble));
            Add(EnumDataValueType.Mat3DStr, string.Empty, typeof(DataValueMatrix3DString));

            Add(EnumDataValueType.DateTime, string.Empty, typeof(DataValueDateTime));
            Add(EnumDataValueType.TimeSpan, string.Empty, typeof(DataValueTimeSpan));
            Add(EnumDataValueType.Version, string.Empty, typeof(DataValueVersion));
            Add(EnumDataValueType.DevDsc, string.Empty, typeof(DataValueDeviceDesc));

            Add(EnumDataValueType.BitmapImage, string.Empty, typeof(DataValueBitmapImage));
            Add(EnumDataValueType.ImageBytes, string.Empty, typeof(DataValueImageBytes));

            Add(EnumDataValueType.InfItms, string.Empty, typeof(DataValueInfoItems));
            Add(EnumDataValueType.InfLst, string.Empty, typeof(DataValueInfoList));
            Add(EnumDataValueType.InfSet, string.Empty, typeof(DataValueInfoSet));
            Add(EnumDataValueType.InfDev, string.Empty, typeof(DataValueInfoDevice));
            Add(EnumDataValueType.InfMes, string.Empty, typeof(DataValueInfoMeasure));
            Add(EnumDataValueType.InfVis, string.Empty, typeof(DataValueInfoVisit));
            Add(EnumDataValueType.InfPat, string.Empty, typeof(DataValueInfoPatient));
            Add(EnumDataValueType.InfDoc, string.Empty, typeof(DataValueInfoDoctor));

            Add(EnumDataValueType.GphColor, string.Empty, typeof(DataValueGraphicsColor));
            Add(EnumDataValueType.GphLines, string.Empty, typeof(DataValueGraphicsLines));
            Add(EnumDataValueType.GphRect, string.Empty, typeof(DataValueGraphicsRectangle));

            // The return value of Add is ignored here, so if a code were listed twice in this
            // constructor, the first Type would stay and the second would be dropped without
            // notice.
            Add(EnumDataValueType.PrmU16, string.Empty, typeof(DataValuePrimitiveUInt16));
            Add(EnumDataValueType.PrmU32, string.Empty, typeof(DataValuePrimitiveUInt32));
            Add(EnumDataValueType.PrmU64, string.Empty, typeof(DataValuePrimitiveUInt64));
            Add(EnumDataValueType.PrmI8, string.Empty, typeof(DataValuePrimitiveInt8));
            Add(EnumDataValueType.PrmI16, string.Empty, typeof(DataValuePrimitiveInt16));
            Add(EnumDataValueType.PrmSgl, string.Empty, typeof(DataValuePrimitiveSingle));

            Add(EnumDataValueType.Pnt2DU16, string.Empty, typeof(DataValuePoint2DUInt16));
            Add(EnumDataValueType.Pnt2DU32, string.Empty, typeof(DataValuePoint2DUInt32));
            Add(EnumDataValueType.Pnt2DU64, string.Empty, typeof(DataValuePoint2DUInt64));
            Add(EnumDataValueType.Pnt2DI8, string.Empty, typeof(DataValuePoint2DInt8));
            Add(EnumDataValueType.Pnt2DI16, string.Empty, typeof(DataValuePoint2DInt16));
            Add(EnumDataValueType.Pnt2DSgl, string.Empty, typeof(DataValuePoint2DSingle));

            Add(EnumDataValueType.Pnt3DU16, string.Empty, typeof(DataValuePoint3DUInt16));
            Add(EnumDataValueType.Pnt3DU32, string.Empty, typeof(DataValuePoint3DUInt32));
            Add(EnumDataValueType.Pnt3DU64, string.Empty, typeof(DataValuePoint3DUInt64));
            Add(EnumDataValueType.Pnt3DI8, string.Empty, typeof(DataValuePoint3DInt8));
            Add(EnumDataValueType.Pnt3DI16, string.Empty, typeof(DataValuePoint3DInt16));
            Add(EnumDataValueType.Pnt3DSgl, string.Empty, typeof(DataValuePoint3DSingle));

            Add(EnumDataValueType.LstU16, string.Empty, typeof(DataValueListUInt16));
            Add(EnumDataValueType.LstU32, string.Empty, typeof(DataValueListUInt32));
            Add(EnumDataValueType.LstU64, string.Empty, typeof(DataValueListUInt64));
            Add(EnumDataValueType.LstI8, string.Empty, typeof(DataValueListInt8));
            Add(EnumDataValueType.LstI16, string.Empty, typeof(DataValueListInt16));
            Add(EnumDataValueType.LstSgl, string.Empty, typeof(DataValueListSingle));

            Add(EnumDataValueType.Mat2DU16, string.Empty, typeof(DataValueMatrix2DUInt16));
            Add(EnumDataValueType.Mat2DU32, string.Empty, typeof(DataValueMatrix2DUInt32));
            Add(EnumDataValueType.Mat2DU64, string.Empty, typeof(DataValueMatrix2DUInt64));
            Add(EnumDataValueType.Mat2DI8, string.Empty, typeof(DataValueMatrix2DInt8));
            Add(EnumDataValueType.Mat2DI16, string.Empty, typeof(DataValueMatrix2DInt16));
            Add(EnumDataValueType.Mat2DSgl, string.Empty, typeof(DataValueMatrix2DSingle));

            Add(EnumDataValueType.Mat3DU16, string.Empty, typeof(DataValueMatrix3DUInt16));
            Add(EnumDataValueType.Mat3DU32, string.Empty, typeof(DataValueMatrix3DUInt32));
            Add(EnumDataValueType.Mat3DU64, string.Empty, typeof(DataValueMatrix3DUInt64));
            Add(EnumDataValueType.Mat3DI8, string.Empty, typeof(DataValueMatrix3DInt8));
            Add(EnumDataValueType.Mat3DI16, string.Empty, typeof(DataValueMatrix3DInt16));
            Add(EnumDataValueType.Mat3DSgl, string.Empty, typeof(DataValueMatrix3DSingle));
        }

        /// <summary>
        /// Creates a code's inner table on first use, so registering under a new code needs no
        /// setup. For example, Add(PrmI32, string.Empty, X) after startup returns false and PrmI32
        /// still maps to DataValuePrimitiveInt32, while Add(PrmI32, "custom", X) returns true and
        /// adds a second entry beside it.
        /// </summary>
        public static bool Add(EnumDataValueType dataValueType, string userIdent, Type type)
        {
            if (!typeToItems.ContainsKey(dataValueType))
                typeToItems.Add(dataValueType, new OneItems());

            // The indexer is valid here because the check above guarantees the key exists.
            return typeToItems[dataValueType].Add(userIdent, type);
        }

        /// <summary>
        /// Uses the same lazy creation as Add but overwrites existing entries: Set(PrmI32,
        /// string.Empty, X) makes later lookups of PrmI32 with string.Empty return X.
        /// </summary>
        public static bool Set(EnumDataValueType dataValueType, string userIdent, Type type)
        {
            if (!typeToItems.ContainsKey(dataValueType))
                typeToItems.Add(dataValueType, new OneItems());

            // Always returns true, so the result tells nothing about whether an earlier entry was
            // replaced.
            return typeToItems[dataValueType].Set(userIdent, type);
        }

        /// <summary>
        /// Checks both levels and returns null when either the code has no table or the identifier
        /// is not in it, so callers must test for null.
        /// </summary>
        public static Type GetType(EnumDataValueType dataValueType, string userIdent)
        {
            // Reading through the indexer without this check would throw KeyNotFoundException for
            // a code that was never registered.
            if (!typeToItems.ContainsKey(dataValueType))
                return null;

            return typeToItems[dataValueType].GetType(userIdent);
        }

        /// <summary>
        /// Returns null when the pair has no registered Type. Otherwise it builds the object
        /// through Activator.CreateInstance, which needs a public parameterless constructor on the
        /// registered Type.
        /// </summary>
        public static DataValueExtBase GetInstance(EnumDataValueType dataValueType, string userIdent)
        {
            var type = GetType(dataValueType, userIdent);
            if (type == null)
                return null;
            try
            {
                var obj = Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                DataExceptions.MessageDialog(e.ToString(),"AAA");
            }
            // The cast throws InvalidCastException when the registered Type does not derive from
            // DataValueExtBase, because Add and Set accept any Type.
            return (DataValueExtBase)Activator.CreateInstance(type);
        }
    }
}
