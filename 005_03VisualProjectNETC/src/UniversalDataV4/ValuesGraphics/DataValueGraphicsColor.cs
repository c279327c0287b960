/*
 * Holds a color as three separately stored bytes and exposes them both as XML attributes R, G and
 * B and as a System.Drawing.Color built on demand with alpha fixed at 255. Every channel setter
 * marks the value changed, and the Color setter routes through those three setters. InitExt
 * supplies converter entries that read and write the bytes directly. CopyTo and Clone reproduce
 * the three channels on another instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using UniversalDataV4.Convert;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesGraphics
{
    public class DataValueGraphicsColor:DataValueGraphicsBase
    {
        private byte red;
        private byte green;
        private byte blue;

        public DataValueGraphicsColor()
            :this(string.Empty, colorDefault)
        { }
        public DataValueGraphicsColor(string name)
            :this(name, colorDefault)
        { }
        /// <summary>
        /// Raised by every channel setter; while true the Color getter rebuilds colorInternal from
        /// the current bytes, and starting true means the first read rebuilds it.
        /// </summary>
        private bool changeColor = true;
        private Color colorInternal = colorDefault;
        public DataValueGraphicsColor(string name, Color value)
            : base(EnumDataValueType.Clr, name)
        {
            // Only R, G and B are kept: Color.FromArgb(128, 10, 20, 30) is stored as 10, 20, 30
            // and reads back with alpha 255.
            this.Color = value;
        }
        public DataValueGraphicsColor(string name, byte red, byte green, byte blue)
            : base(EnumDataValueType.Clr, name)
        {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }
        /// <summary>
        /// Chains implicitly to the parameterless graphics constructor, which sets only the
        /// Graphics flag, not Clr; a null source leaves all three channels at zero.
        /// </summary>
        public DataValueGraphicsColor(DataValueGraphicsColor source)
        {
            if (source != null)
            {
                source.CopyTo(this);
            }
        }
        protected override void InitExt()
        {
            // These setters assign the fields directly, bypassing the property setters, so a
            // conversion raises neither changeColor nor change. Unboxing with (byte) needs a boxed
            // byte; a boxed int such as 200 throws InvalidCastException.
            converInfos = new ConvertInfo[] 
            {
                new ConvertInfo 
                { 
                    dataType = ConvertInfo.EnumValueType.Value, 
                    nameValue="R",
                    type = typeof(byte),
                    delegateGetValue = ()=>
                    {
                        return red;
                    },
                    delegateSetValue = (object valueObj)=>
                    {
                        red = (byte)valueObj;
                    }
                },
                new ConvertInfo 
                { 
                    dataType = ConvertInfo.EnumValueType.Value, 
                    nameValue="G",
                    type = typeof(byte),
                    delegateGetValue = ()=>
                    {
                        return green;
                    },
                    delegateSetValue = (object valueObj)=>
                    {
                        green = (byte)valueObj;
                    }
                },
                new ConvertInfo 
                { 
                    dataType = ConvertInfo.EnumValueType.Value, 
                    nameValue="B",
                    type = typeof(byte),
                    delegateGetValue = ()=>
                    {
                        return blue;
                    },
                    delegateSetValue = (object valueObj)=>
                    {
                        blue = (byte)valueObj;
                    }
                }
            };
        }
        /// <summary>
        /// Only the three channel properties carry XML attributes and Color is ignored, so a round
        /// trip restores the color through these setters.
        /// </summary>
        [XmlAttribute("R")]
        public byte Red
        {
            get
            {
                return red;
            }
            set
            {
                red = value;
                changeColor = true;
                change = true;
            }
        }
        [XmlAttribute("G")]
        public byte Green
        {
            get
            {
                return green;
            }
            set
            {
                green = value;
                changeColor = true;
                change = true;
            }
        }
        [XmlAttribute("B")]
        public byte Blue
        {
            get
            {
                return blue;
            }
            set
            {
                blue = value;
                changeColor = true;
                change = true;
            }
        }
        [XmlIgnore]
        public Color Color
        {
            get
            {
                if(changeColor)
                {
                    colorInternal = Color.FromArgb(255, red, green, blue);
                }
                return colorInternal;
            }
            set
            {
                Red = value.R;
                Green = value.G;
                Blue = value.B;
            }
        }
        /// <summary>
        /// Base state is copied first, then the cast throws InvalidCastException for a target that
        /// is not a DataValueGraphicsColor. Channels go through the target's setters, which sets
        /// its changeColor and change flags.
        /// </summary>
        public override void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);
            DataValueGraphicsColor extTarget = (DataValueGraphicsColor)target;
            extTarget.Red = red;
            extTarget.Green = green;
            extTarget.Blue = blue;
        }
        public override DataValueExtBase Clone()
        {
            DataValueGraphicsColor dv = new DataValueGraphicsColor();
            this.CopyTo(dv);
            return dv;
        }
    }
}
