/*
 * Wraps a WPF BitmapImage as a typed data value. XmlSerializer ignores Value and writes the image
 * through ValueXml as a string in element "V", converted by DataConvert both ways. Setting Value
 * marks the object changed, while setting ValueXml does not, so loading from XML leaves the change
 * flag as it was.
 */
using System;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;

using System.Windows.Media.Imaging;

namespace UniversalDataV4.ValuesGraphics {
    public class DataValueBitmapImage: DataValueImageBase {
        protected BitmapImage value = null;

        /// <summary>
        /// Parameterless form with an empty name, needed for creation by the serializer.
        /// </summary>
        public DataValueBitmapImage() : base(ConstantTypes.EnumDataValueType.BitmapImage,String.Empty) { }
        public DataValueBitmapImage(String name) : base(ConstantTypes.EnumDataValueType.BitmapImage, name) { }
        public DataValueBitmapImage(String name, BitmapImage value) : base(ConstantTypes.EnumDataValueType.BitmapImage, name) {
            this.value = value;
        }
        public DataValueBitmapImage(String name, byte[] bytes) : base(ConstantTypes.EnumDataValueType.BitmapImage, name) {

            this.value = DataConvert.BytesToBitmapImage(bytes);
        }

        [XmlIgnore]
        public BitmapImage Value {
            get { return this.value; }
            set {
                this.value = value;
                this.change = true;
            }
        }
        [XmlElement("V")]
        public string ValueXml {
            get {
                return UniversalDataV4.Convert.DataConvert.BitmapImageToString(value);
            }
            set {
                this.value = UniversalDataV4.Convert.DataConvert.StringToBitmapImage(value);
            }
        }
    }
}
