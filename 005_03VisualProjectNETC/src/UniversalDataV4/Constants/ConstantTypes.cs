/*
 * Defines the single 64-bit type code stored for every data value. The low byte holds a value-type
 * number, bits 8 to 39 hold one data-type flag and bit 40 marks an info value. Callers split a
 * code with the two masks and compare each part with ==; the combination members give a name to
 * each pairing the codes use.
 */
using System;

namespace UniversalDataV4.Constants
{
    /// <summary>Type codes of all data values</summary>
    public static class ConstantTypes
    {
        /// <summary>Data value type: value type part (bits 0-7, code) | data type part (bits 8-39, one flag) | info flag (bit 40)</summary>
        [Flags]
        public enum EnumDataValueType : ulong
        {
            #region Masks

            /// <summary>
            /// None is an empty code. ValueTypeMask (0xFF) keeps bits 0-7 and DataTypeMask keeps
            /// bits 8-39: PrmI32 is 0x100 | 0x05 = 0x105, masking with 0xFF gives 0x05 (I32) and
            /// with DataTypeMask gives 0x100 (Prm). Bit 40 (Inf) lies outside both masks and needs
            /// its own test. Value codes are numbers, not flags: I32 (0x05) contains the bits of
            /// Bol (0x01) and I16 (0x04), so HasFlag(Bol) is true for I32; compare the masked code
            /// with == instead.
            /// </summary>
            None = 0,
            /// <summary>value type part</summary>
            ValueTypeMask = 0x00000000FFUL,
            /// <summary>data type part</summary>
            DataTypeMask = 0xFFFFFFFF00UL,

            #endregion

            #region Value types (codes)

            /// <summary>bool</summary>
            Bol = 0x01,
            /// <summary>byte</summary>
            Byt = 0x02,
            /// <summary>sbyte</summary>
            I8 = 0x03,
            /// <summary>short</summary>
            I16 = 0x04,
            /// <summary>int</summary>
            I32 = 0x05,
            /// <summary>long</summary>
            I64 = 0x06,
            /// <summary>ushort</summary>
            U16 = 0x07,
            /// <summary>uint</summary>
            U32 = 0x08,
            /// <summary>ulong</summary>
            U64 = 0x09,
            /// <summary>float</summary>
            Sgl = 0x0A,
            /// <summary>double</summary>
            Dbl = 0x0B,
            /// <summary>string</summary>
            Str = 0x0C,
            /// <summary>percents</summary>
            Prc = 0x0D,
            /// <summary>graphics: color</summary>
            Clr = 0x10,
            /// <summary>graphics: lines</summary>
            Lins = 0x11,
            /// <summary>graphics: rectangle</summary>
            Rct = 0x12,

            #endregion

            #region Data types (flags)

            /// <summary>primitive value</summary>
            Prm = 1UL << 8,
            /// <summary>point 2D</summary>
            Pnt2D = 1UL << 9,
            /// <summary>point 3D</summary>
            Pnt3D = 1UL << 10,
            /// <summary>field (fixed array)</summary>
            Fld = 1UL << 11,
            /// <summary>list (growable array)</summary>
            Lst = 1UL << 12,
            /// <summary>matrix 2D</summary>
            Mat2D = 1UL << 13,
            /// <summary>matrix 3D</summary>
            Mat3D = 1UL << 14,
            /// <summary>items: time span + primitive</summary>
            ItmsTmsPrm = 1UL << 15,
            /// <summary>items: time span + point 2D</summary>
            ItmsTmsPnt2D = 1UL << 16,
            /// <summary>items: time span + point 3D</summary>
            ItmsTmsPnt3D = 1UL << 17,
            /// <summary>items: name + primitive</summary>
            ItmsNamPrm = 1UL << 18,
            /// <summary>items: number + primitive</summary>
            ItmsNumPrm = 1UL << 19,
            /// <summary>items: number + point 3D</summary>
            ItmsNumPnt3D = 1UL << 20,
            /// <summary>items: number + field</summary>
            ItmsNumFld = 1UL << 21,
            /// <summary>items: date time + primitive</summary>
            ItmsDtmPrm = 1UL << 22,
            /// <summary>items: universal (IMU, doubles)</summary>
            ItmsUni = 1UL << 23,
            /// <summary>graphics</summary>
            Graphics = 1UL << 24,
            /// <summary>date time</summary>
            DateTime = 1UL << 25,
            /// <summary>time span</summary>
            TimeSpan = 1UL << 26,
            /// <summary>version</summary>
            Version = 1UL << 27,
            /// <summary>device description</summary>
            DevDsc = 1UL << 28,
            /// <summary>bitmap image</summary>
            BitmapImage = 1UL << 29,
            /// <summary>image bytes</summary>
            ImageBytes = 1UL << 30,
            /// <summary>info: items</summary>
            Itms = 1UL << 31,
            /// <summary>info: root</summary>
            Root = 1UL << 32,
            /// <summary>info: doctor</summary>
            HogDoc = 1UL << 33,
            /// <summary>info: patient</summary>
            HigPat = 1UL << 34,
            /// <summary>info: visit</summary>
            HigVis = 1UL << 35,
            /// <summary>info: measure</summary>
            HigMes = 1UL << 36,
            /// <summary>info: device</summary>
            HigDev = 1UL << 37,
            /// <summary>info: set</summary>
            HigSet = 1UL << 38,
            /// <summary>info: list</summary>
            HigLst = 1UL << 39,
            /// <summary>info value (has info groups, relations and items)</summary>
            Inf = 1UL << 40,

            #endregion

            #region Combinations

            /// <summary>
            /// Primitive values pair Prm (0x100) with every value code from Bol to Prc, so PrmStr
            /// is 0x10C and PrmPrc 0x10D; Prm is the only data type with a percent combination.
            /// </summary>
            PrmBol = Prm | Bol,
            PrmByt = Prm | Byt,
            PrmI8 = Prm | I8,
            PrmI16 = Prm | I16,
            PrmI32 = Prm | I32,
            PrmI64 = Prm | I64,
            PrmU16 = Prm | U16,
            PrmU32 = Prm | U32,
            PrmU64 = Prm | U64,
            PrmSgl = Prm | Sgl,
            PrmDbl = Prm | Dbl,
            PrmStr = Prm | Str,
            PrmPrc = Prm | Prc,

            /// <summary>
            /// Both point types pair with the twelve codes Bol to Str, without Prc or the graphics
            /// codes; Pnt2DDbl is 0x200 | 0x0B = 0x20B.
            /// </summary>
            Pnt2DBol = Pnt2D | Bol,
            Pnt2DByt = Pnt2D | Byt,
            Pnt2DI8 = Pnt2D | I8,
            Pnt2DI16 = Pnt2D | I16,
            Pnt2DI32 = Pnt2D | I32,
            Pnt2DI64 = Pnt2D | I64,
            Pnt2DU16 = Pnt2D | U16,
            Pnt2DU32 = Pnt2D | U32,
            Pnt2DU64 = Pnt2D | U64,
            Pnt2DSgl = Pnt2D | Sgl,
            Pnt2DDbl = Pnt2D | Dbl,
            Pnt2DStr = Pnt2D | Str,

            Pnt3DBol = Pnt3D | Bol,
            Pnt3DByt = Pnt3D | Byt,
            Pnt3DI8 = Pnt3D | I8,
            Pnt3DI16 = Pnt3D | I16,
            Pnt3DI32 = Pnt3D | I32,
            Pnt3DI64 = Pnt3D | I64,
            Pnt3DU16 = Pnt3D | U16,
            Pnt3DU32 = Pnt3D | U32,
            Pnt3DU64 = Pnt3D | U64,
            Pnt3DSgl = Pnt3D | Sgl,
            Pnt3DDbl = Pnt3D | Dbl,
            Pnt3DStr = Pnt3D | Str,

            /// <summary>
            /// Fields pair with six codes only: Bol, Byt, I32, I64, Dbl and Str; Fld is 0x800, so
            /// FldDbl is 0x80B.
            /// </summary>
            FldBol = Fld | Bol,
            FldByt = Fld | Byt,
            FldI32 = Fld | I32,
            FldI64 = Fld | I64,
            FldDbl = Fld | Dbl,
            FldStr = Fld | Str,

            /// <summary>
            /// Lists and both matrix types pair with the same twelve codes as the points; Lst is
            /// 0x1000, so LstStr is 0x100C.
            /// </summary>
            LstBol = Lst | Bol,
            LstByt = Lst | Byt,
            LstI8 = Lst | I8,
            LstI16 = Lst | I16,
            LstI32 = Lst | I32,
            LstI64 = Lst | I64,
            LstU16 = Lst | U16,
            LstU32 = Lst | U32,
            LstU64 = Lst | U64,
            LstSgl = Lst | Sgl,
            LstDbl = Lst | Dbl,
            LstStr = Lst | Str,

            Mat2DBol = Mat2D | Bol,
            Mat2DByt = Mat2D | Byt,
            Mat2DI8 = Mat2D | I8,
            Mat2DI16 = Mat2D | I16,
            Mat2DI32 = Mat2D | I32,
            Mat2DI64 = Mat2D | I64,
            Mat2DU16 = Mat2D | U16,
            Mat2DU32 = Mat2D | U32,
            Mat2DU64 = Mat2D | U64,
            Mat2DSgl = Mat2D | Sgl,
            Mat2DDbl = Mat2D | Dbl,
            Mat2DStr = Mat2D | Str,

            Mat3DBol = Mat3D | Bol,
            Mat3DByt = Mat3D | Byt,
            Mat3DI8 = Mat3D | I8,
            Mat3DI16 = Mat3D | I16,
            Mat3DI32 = Mat3D | I32,
            Mat3DI64 = Mat3D | I64,
            Mat3DU16 = Mat3D | U16,
            Mat3DU32 = Mat3D | U32,
            Mat3DU64 = Mat3D | U64,
            Mat3DSgl = Mat3D | Sgl,
            Mat3DDbl = Mat3D | Dbl,
            Mat3DStr = Mat3D | Str,

            /// <summary>
            /// Each of the six item types here pairs with the same six codes as Fld; ItmsDtmPrm and
            /// ItmsUni have no named combinations.
            /// </summary>
            ItmsTmsPrmBol = ItmsTmsPrm | Bol,
            ItmsTmsPrmByt = ItmsTmsPrm | Byt,
            ItmsTmsPrmI32 = ItmsTmsPrm | I32,
            ItmsTmsPrmI64 = ItmsTmsPrm | I64,
            ItmsTmsPrmDbl = ItmsTmsPrm | Dbl,
            ItmsTmsPrmStr = ItmsTmsPrm | Str,

            ItmsTmsPnt2DBol = ItmsTmsPnt2D | Bol,
            ItmsTmsPnt2DByt = ItmsTmsPnt2D | Byt,
            ItmsTmsPnt2DI32 = ItmsTmsPnt2D | I32,
            ItmsTmsPnt2DI64 = ItmsTmsPnt2D | I64,
            ItmsTmsPnt2DDbl = ItmsTmsPnt2D | Dbl,
            ItmsTmsPnt2DStr = ItmsTmsPnt2D | Str,

            ItmsTmsPnt3DBol = ItmsTmsPnt3D | Bol,
            ItmsTmsPnt3DByt = ItmsTmsPnt3D | Byt,
            ItmsTmsPnt3DI32 = ItmsTmsPnt3D | I32,
            ItmsTmsPnt3DI64 = ItmsTmsPnt3D | I64,
            ItmsTmsPnt3DDbl = ItmsTmsPnt3D | Dbl,
            ItmsTmsPnt3DStr = ItmsTmsPnt3D | Str,

            ItmsNamPrmBol = ItmsNamPrm | Bol,
            ItmsNamPrmByt = ItmsNamPrm | Byt,
            ItmsNamPrmI32 = ItmsNamPrm | I32,
            ItmsNamPrmI64 = ItmsNamPrm | I64,
            ItmsNamPrmDbl = ItmsNamPrm | Dbl,
            ItmsNamPrmStr = ItmsNamPrm | Str,

            ItmsNumPrmBol = ItmsNumPrm | Bol,
            ItmsNumPrmByt = ItmsNumPrm | Byt,
            ItmsNumPrmI32 = ItmsNumPrm | I32,
            ItmsNumPrmI64 = ItmsNumPrm | I64,
            ItmsNumPrmDbl = ItmsNumPrm | Dbl,
            ItmsNumPrmStr = ItmsNumPrm | Str,

            ItmsNumPnt3DBol = ItmsNumPnt3D | Bol,
            ItmsNumPnt3DByt = ItmsNumPnt3D | Byt,
            ItmsNumPnt3DI32 = ItmsNumPnt3D | I32,
            ItmsNumPnt3DI64 = ItmsNumPnt3D | I64,
            ItmsNumPnt3DDbl = ItmsNumPnt3D | Dbl,
            ItmsNumPnt3DStr = ItmsNumPnt3D | Str,

            /// <summary>
            /// Number-plus-field items exist only with I32: 0x200000 | 0x05 = 0x200005.
            /// </summary>
            ItmsNumFldI32 = ItmsNumFld | I32,

            /// <summary>
            /// Graphics values use the graphics codes 0x10 to 0x12; Graphics is 1 &lt;&lt; 24, so
            /// GphColor is 0x1000010.
            /// </summary>
            GphColor = Graphics | Clr,
            GphLines = Graphics | Lins,
            GphRect = Graphics | Rct,

            /// <summary>
            /// Info combinations carry no value code, so their low byte is 0; each joins one info
            /// flag with Inf, so InfPat is 0x400000000 | 0x10000000000 = 0x10400000000 and masking
            /// it with DataTypeMask gives HigPat. Root has no Inf combination.
            /// </summary>
            InfItms = Itms | Inf,
            InfLst = HigLst | Inf,
            InfSet = HigSet | Inf,
            InfDev = HigDev | Inf,
            InfMes = HigMes | Inf,
            InfVis = HigVis | Inf,
            InfPat = HigPat | Inf,
            InfDoc = HogDoc | Inf,

            #endregion

            #region Other names used by callers (masks and data types only: a stored type code keeps one name)

            /// <summary>
            /// These names carry the same numbers as the data-type flags they equal, so comparisons
            /// treat both names alike, and one switch cannot list both as case labels because the
            /// values collide.
            /// </summary>
            DataTypeTimeSpanValue = ItmsTmsPrm,
            DataTypePoint3DValue = ItmsTmsPnt3D,
            DataTypeNameValue = ItmsNamPrm,
            DataTypeItemNumberPrimitive = ItmsNumPrm,
            DataTypeItemNumberPoint3D = ItmsNumPnt3D,
            DataTypeItemNumberField = ItmsNumFld,
            /// <summary>
            /// Both equal ValueTypeMask (0xFF): masking with them extracts the value code and has
            /// no relation to the Lst bit (0x1000).
            /// </summary>
            ListType = ValueTypeMask,
            DataMaskValues = ValueTypeMask,

            #endregion
        }
    }
}
