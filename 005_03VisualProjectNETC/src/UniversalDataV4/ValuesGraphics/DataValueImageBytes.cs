/*
 * Holds an image as a byte array and builds BitmapImage and WriteableBitmap views from it only
 * when first read, keeping each in a field for later reads. Setting Value clears both cached views
 * so the next read rebuilds them from the new bytes. For XML the bytes travel as a base64 string
 * in element "V" and the file name in attribute "FN". InitExt registers the file name as the
 * object's one string-convertible value.
 */
using System;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;

using System.Windows.Media.Imaging;

namespace UniversalDataV4.ValuesGraphics {
    public class DataValueImageBytes : DataValueImageBase {


        /// <summary>
        /// The image bytes; null means no image, which BytesSize reports as 0 and ValueXml as null.
        /// </summary>
        protected byte[] value = null;
        /// <summary>
        /// Cached views built from value; null means not built yet.
        /// </summary>
        protected BitmapImage bitmapImage = null;
        protected WriteableBitmap writeableBitmap = null;

        public DataValueImageBytes() : base(ConstantTypes.EnumDataValueType.ImageBytes) { }
        public DataValueImageBytes(String name) : base(ConstantTypes.EnumDataValueType.ImageBytes, name) { }
        public DataValueImageBytes(String name, byte[] bytes) : base(ConstantTypes.EnumDataValueType.ImageBytes, name) {
            value = bytes;
        }
        /// <summary>
        /// Keeps the given bitmap as the cached writeable view and stores the bytes
        /// DataConvert.BitmapSourceToPngBytes makes from it, so the view and the bytes describe the
        /// same image from the start.
        /// </summary>
        public DataValueImageBytes(String name, WriteableBitmap wb) : 
                                        base(ConstantTypes.EnumDataValueType.ImageBytes, name) {
            writeableBitmap = wb;
            value = DataConvert.BitmapSourceToPngBytes(wb);
        }




        /// <summary>
        /// One convert entry named "FN" reads and writes FileName through delegates; a value that
        /// is not a string makes the cast in the setter throw.
        /// </summary>
        protected override void InitExt() {

            converInfos = new ConvertInfo[] {
                new ConvertInfo() {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "FN",
                    type = typeof(String),
                    delegateGetValue = delegate() { return FileName; },
                    delegateSetValue = delegate(object valueObj) { FileName = (String)valueObj; }
                },
            };

        }
        [XmlIgnore]
        public byte[] Value {
            get { return value; }
            // Clearing both caches forces the two view properties to rebuild from the new bytes;
            // without it they would keep returning the old picture.
            set { this.value = value; bitmapImage = null; writeableBitmap = null; }
        }

        [XmlIgnore]
        public int BytesSize {
            get { if (value != null) { return value.Length; } else { return 0; } }
        }

        [XmlElement("V")]
        public string ValueXml {
            get { return value != null ? System.Convert.ToBase64String(value) : null; }
            // FromBase64String throws FormatException on text that is not valid base64.
            set { this.value = System.Convert.FromBase64String(value); }
        }

        [XmlAttribute("FN")]
        public String FileName {
            get;
            set;
        }

        [XmlIgnore]
        public BitmapImage ValueAsBitmapImage {
            get {
                if (bitmapImage == null) {
                    bitmapImage = DataConvert.BytesToBitmapImage(value);
                }
                return bitmapImage;
            }
        }
        [XmlIgnore]
        public WriteableBitmap ValueAsWriteableBitmap {
            get {
                // Built from ValueAsBitmapImage, so the first read here also fills that cache.
                if(writeableBitmap == null) {
                    writeableBitmap = new WriteableBitmap(ValueAsBitmapImage);
                }
                return writeableBitmap;
            }
            set { 
                this.writeableBitmap = value;
            }
        }
        
    }
}
