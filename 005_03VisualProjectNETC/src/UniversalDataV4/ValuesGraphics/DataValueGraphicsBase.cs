/*
 * Base for graphics values: the constructors pass the Graphics flag, ORed with any given subtype,
 * up to DataValueExtBase, while the copy constructor instead lets source.CopyTo fill this
 * instance. The static black default is shared with subclasses such as the color value.
 */
using System;
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Drawing;
using System.Xml.Serialization;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesGraphics
{
    public class DataValueGraphicsBase:DataValueExtBase
    {
        protected static Color colorDefault = Color.Black;
        public DataValueGraphicsBase()
            : base(EnumDataValueType.Graphics)
        { }
        public DataValueGraphicsBase(EnumDataValueType valueType)
            : base(EnumDataValueType.Graphics | valueType)
        { }
        public DataValueGraphicsBase(EnumDataValueType valueType, string name)
            : base(EnumDataValueType.Graphics | valueType, name)
        { }
        public DataValueGraphicsBase(DataValuePrimitiveBase source)
        {
            source.CopyTo(this);
        }
    }
}
