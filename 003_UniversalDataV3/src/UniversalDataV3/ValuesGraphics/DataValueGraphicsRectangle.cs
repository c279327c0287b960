using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

using UniversalDataV3.Constants;
using UniversalDataV3.Convert;

namespace UniversalDataV3.ValuesGraphics
{
    /// <summary>
    /// Hodnota označená, jako 'obdélník'
    /// </summary>
    public class DataValueGraphicsRectangle : DataValueGraphicsBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DataValueGraphicsRectangle() : this(string.Empty, colorDefault) { }

        /// <summary>
        /// Konstruktor třídy pro XML Serializaci
        /// </summary>
        /// <param name="name"></param>
        public DataValueGraphicsRectangle(string name) : this(name, colorDefault) { }

        /// <summary>
        /// Pikel vlevo nahoře
        /// </summary>
        [XmlAttribute("L")]
        public int Left = 0;
        
        /// <summary>
        /// Pangle nahoře
        /// </summary>
        [XmlAttribute("T")]
        public int Top = 0;

        /// <summary>
        /// Šířeka v pikselech
        /// </summary>
        [XmlAttribute("W")]
        public int Width = 0;

        /// <summary>
        /// Výška v pikselech
        /// </summary>
        [XmlAttribute("H")]
        public int Height = 0;

        /// <summary>
        /// Konstruktor třídy, zadaná jména, texty, ... explicitně
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public DataValueGraphicsRectangle(string name, Color value) : base(ConstantTypes.EnumDataValueType.Rect, name)
        {            
        }

        /// <summary>
        /// Konstruktor třídy, zadaná jména, texty, ... explicitně
        /// </summary>
        /// <param name="name"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public DataValueGraphicsRectangle(string name, int left, int top, int width, int height) : base(ConstantTypes.EnumDataValueType.Rect, name)
        {
            this.Left = left;
            this.Top = top;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Copy Konstruktor
        /// </summary>
        /// <param name="source"></param>
        public DataValueGraphicsRectangle(DataValueGraphicsRectangle source)
        {
            // The base parameterless constructor runs first. A null source leaves all four fields
            // at 0.
            if (source != null) source.CopyTo(this);
        }

        /// <summary>
        /// K tomuto objektu zadá konvetorové metody pro převody na String a k jeho obrácení
        /// </summary>
        protected override void InitExt()
        {
            // The keys match the XML attribute names L, T, W and H. Each setter unboxes to int, so
            // it must receive a boxed int; a boxed long or double throws InvalidCastException.
            this.converInfos = new ConvertInfo[] {
                new ConvertInfo(){ dataType=ConvertInfo.EnumValueType.Value , 
                    nameValue="L", type=typeof(int),
                    delegateGetValue = delegate() {return Left;}, 
                    delegateSetValue = delegate(object valueObj) {Left=(int)valueObj;}
                }, 
                new ConvertInfo(){ dataType=ConvertInfo.EnumValueType.Value , 
                    nameValue="T", type=typeof(int),
                    delegateGetValue = delegate() {return Top;}, 
                    delegateSetValue = delegate(object valueObj) {Top=(int)valueObj;}
                },
                new ConvertInfo(){ dataType=ConvertInfo.EnumValueType.Value , 
                    nameValue="W", type=typeof(int),
                    delegateGetValue = delegate() {return Width;}, 
                    delegateSetValue = delegate(object valueObj) {Width=(int)valueObj;}
                }, 
                new ConvertInfo(){ dataType=ConvertInfo.EnumValueType.Value , 
                    nameValue="H", type=typeof(int),
                    delegateGetValue = delegate() {return Height;}, 
                    delegateSetValue = delegate(object valueObj) {Height=(int)valueObj;}
                }
            };

        }
    }
}
