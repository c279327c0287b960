/*
 * Common base for image data values; it adds nothing to DataValueExtBase and only passes the value
 * type and optional name through.
 */
using System;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;


namespace UniversalDataV4.ValuesGraphics {
    public class DataValueImageBase : DataValueExtBase {
        public DataValueImageBase(ConstantTypes.EnumDataValueType type) : base(type) { }
        public DataValueImageBase(ConstantTypes.EnumDataValueType type, String name) : base(type,name) { }
    }
}
