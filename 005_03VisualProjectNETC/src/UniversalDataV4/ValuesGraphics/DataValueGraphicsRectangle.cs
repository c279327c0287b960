/*
 * Describes a rectangle by integer left, top, width and height, written as XML attributes L, T, W
 * and H. InitExt registers ConvertInfo entries under the same short names, each with delegates
 * that read or write one field, so code that walks converInfos can handle the four values by name.
 * The copy constructor delegates to the base CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;

namespace UniversalDataV4.ValuesGraphics {
    public class DataValueGraphicsRectangle: DataValueGraphicsBase {
        [XmlAttribute("L")]
        public int Left;
        [XmlAttribute("T")]
        public int Top;
        
        [XmlAttribute("W")]
        public int Width;
        [XmlAttribute("H")]
        public int Height;

        /// <summary>
        /// Both short constructors pass through to the color constructor, which stores no color and
        /// leaves all four values at 0.
        /// </summary>
        public DataValueGraphicsRectangle() : this(String.Empty, colorDefault) { }
        public DataValueGraphicsRectangle(String name) : this(name, colorDefault) { }
        public DataValueGraphicsRectangle(String name, System.Drawing.Color value) :
                   base(ConstantTypes.EnumDataValueType.Rct, name) {
        }
        public DataValueGraphicsRectangle(String name, int left, int top, int width, int height) :
                            base(ConstantTypes.EnumDataValueType.Rct, name) {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
        /// <summary>
        /// Uses the base parameterless constructor and then copies from source; a null source
        /// leaves every value at 0.
        /// </summary>
        public DataValueGraphicsRectangle(DataValueGraphicsRectangle source) {
            if (source != null) {
                source.CopyTo(this);
            }
        }

        /// <summary>
        /// Each setter delegate unboxes with an (int) cast, so the value passed must be a boxed
        /// int; a boxed long or a string throws InvalidCastException.
        /// </summary>
        protected override void InitExt() {
            converInfos = new ConvertInfo[] {
                new ConvertInfo() {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "L",
                    type = typeof(int),
                    delegateGetValue = delegate() { return Left; },
                    delegateSetValue = delegate(object valueObj) { Left = (int)valueObj; }
                },
                new ConvertInfo() {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "T",
                    type = typeof(int),
                    delegateGetValue = delegate() { return Top; },
                    delegateSetValue = delegate(object valueObj) { Top = (int)valueObj; }
                },
                new ConvertInfo() {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "W",
                    type = typeof(int),
                    delegateGetValue = delegate() { return Width; },
                    delegateSetValue = delegate(object valueObj) { Width = (int)valueObj; }
                },
                new ConvertInfo() {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "H",
                    type = typeof(int),
                    delegateGetValue = delegate() { return Height; },
                    delegateSetValue = delegate(object valueObj) { Height = (int)valueObj; }
                },

            };

        }
    }
}
