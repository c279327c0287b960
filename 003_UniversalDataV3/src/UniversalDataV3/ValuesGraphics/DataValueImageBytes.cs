using System;

using System.Xml.Serialization;
using System.Windows.Media.Imaging;

using UniversalDataV3.Constants;
using UniversalDataV3.Convert;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;


namespace UniversalDataV3.ValuesGraphics
{
    /// <summary>
    /// Bázová třída pro práci s obrázkama uloženýma v tipu byte[]
    /// </summary>
    public class DataValueImageBase : DataValueExtBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="type"></param>
        public DataValueImageBase(ConstantTypes.EnumDataValueType type) : base(type)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        public DataValueImageBase(ConstantTypes.EnumDataValueType type, string name) : base(type, name)
        {
        }
    }


    /// <summary>
    /// Třída pro ukládání jakékoliv grafické informace ve formátu bytů (WMV, JPG)
    /// </summary>
    public class DataValueImageBytes : DataValueImageBase
    {

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DataValueImageBytes() : base(ConstantTypes.EnumDataValueType.ImageBytes)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name"></param>
        public DataValueImageBytes(string name) : base(ConstantTypes.EnumDataValueType.ImageBytes, name)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="bytes"></param>
        public DataValueImageBytes(string name, byte[] bytes) : base(ConstantTypes.EnumDataValueType.ImageBytes, name)
        {
            this.value = bytes;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="wb"></param>
        public DataValueImageBytes(string name, WriteableBitmap wb) : base(ConstantTypes.EnumDataValueType.ImageBytes, name)
        {
            writeableBitmap = wb;
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(wb));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                encoder.Save(ms);
                value = ms.ToArray();
            }
        }

        /// <summary>
        /// Hodnota tohoto objektu jako tablice bytů
        /// </summary>
        protected byte[] value = null;

        protected BitmapImage bitmapImage = null;
        protected WriteableBitmap writeableBitmap = null;

        /// <summary>
        /// K tomuto objektu zadá konvetorové metody pro převody na String a k jeho obrácení
        /// </summary>
        protected override void InitExt()
        {
            this.converInfos = new ConvertInfo[] {

                // jméno souboru
                new ConvertInfo(){ dataType=ConvertInfo.EnumValueType.Value , 
                    nameValue="FN", type=typeof(string),
                    delegateGetValue = delegate() {return FileName;}, 
                    delegateSetValue = delegate(object valueObj) {FileName=(string)valueObj;}
                },         
            };
        }

        /// <summary>
        /// Hodnota jako tablice bytů
        /// </summary>
        [XmlIgnore]
        public byte[] Value
        {
            get { return value; }
            set { this.value = value; bitmapImage = null; writeableBitmap = null; }
        }

        /// <summary>
        /// Počet Bytů v obrázku
        /// </summary>
        [XmlIgnore]
        public int BytesSize
        {
            get
            {
                if (value == null) return 0;
                else return value.Length;
            }
        }

        /// <summary>
        /// Hodnota tohoto objektu v binárním tvaru (jako pole bytů) a převedeného na base64 řetez
        /// </summary>
        [XmlElement("V")]  // "V" je value
        public string ValueXml
        {
            get { return value == null ? null : System.Convert.ToBase64String(value); }
            set { this.value = System.Convert.FromBase64String(value); }
        }

        /// <summary>
        /// Jméno souboru, ze kterého byla hodnota načtena/uložena
        /// </summary>
        [XmlAttribute("FN")]
        public string FileName { get; set;  }

        /// <summary>
        /// Hodnota objektu jako BitmapImage
        /// </summary>
        [XmlIgnore]
        public BitmapImage ValueAsBitmapImage
        {
            get
            {
                if (bitmapImage == null)
                {
                    bitmapImage = DataConvert.BytesToBitmapImage( value);
                }
                return bitmapImage;
            }
        }

        /// <summary>
        /// Hodnota objektu jako WriteableBitmap
        /// </summary>
        [XmlIgnore]
        public WriteableBitmap ValueAsWriteableBitmap
        {
            get
            {
                if (writeableBitmap == null)
                {
                    writeableBitmap = new WriteableBitmap(ValueAsBitmapImage);
                }
                return writeableBitmap;
            }
            set
            {
                writeableBitmap = value;            
            }
        }  
    }

    
    /// <summary>
    /// Hodnota uložena jako bitmapa
    /// </summary> 
    public class DataValueBitmapImage : DataValueImageBase
    {
        /// <summary>
        /// Hodnota
        /// </summary>
        protected BitmapImage value = null;

        public DataValueBitmapImage() : base (ConstantTypes.EnumDataValueType.BitmapImage ,  string.Empty)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Jméno hodnoty</param>
        public DataValueBitmapImage(string name) : base(ConstantTypes.EnumDataValueType.BitmapImage, name)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Jméno hodnoty</param>
        /// <param name="value">Hodnota</param>
        public DataValueBitmapImage(string name,  BitmapImage value) : base(ConstantTypes.EnumDataValueType.BitmapImage, name)
        {
            this.value = value;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Jméno hodnoty</param>
        /// <param name="bytes">Hodnota bytů</param>
        public DataValueBitmapImage(string name, byte[] bytes) : base(ConstantTypes.EnumDataValueType.BitmapImage, name)
        {
            value = DataConvert.BytesToBitmapImage(bytes);
        }
        
      

        /// <summary>
        /// Hodnota
        /// </summary>
        [XmlIgnore]
        public BitmapImage Value
        {
            get { return value; }
            set { this.value = value; change = true;  }
        }

        /// <summary>
        /// Hodnota jako řetez base64
        /// </summary>
        [XmlElement("V")]
        public string ValueXml
        {
            get { return DataConvert.BitmapImageToString( value); }
            set { this.value = DataConvert.StringToBitmapImage(value); }
        }
    }

}
