/*
 * Holds a supervisor's name, address and contact for a device, filled from the device's supervisor
 * info group and rendered as one line of text. Plain fields hold the real text and are skipped by
 * XmlSerializer; the XML-facing properties HTML-encode on write and decode on read. FromDeviceInfo
 * calls Clear first, so a null device or no returned group leaves the "---" placeholders with
 * IsValid false.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.InfGroups;
using UniversalDataV4.ValuesInfos;

namespace UniversalDataV4.PersonalInfo {
    public class SupVisionInfo {
        /// <summary>
        /// Set to true only by FromDeviceInfo once the group is found; Clear resets it, and CopyTo
        /// does not carry it over.
        /// </summary>
        private Boolean valid = false;

        public void Clear() {
            // "---" is the placeholder that AsOneLineText skips; Contact is reset to empty
            // instead, which AsOneLineText also skips.
            Name = Address = "---";
            Contact = String.Empty;
            valid = false;
        }

        public Boolean IsValid {
            get { return valid; }
        }

        [XmlIgnore]
        public String Name = "---";
        [XmlIgnore]
        public String Address = "---";
        [XmlIgnore]
        public String Contact = String.Empty;
        [XmlElement("Name")]
        public String NameXML {
            // The getter returns the encoded form, so a name "A & B" is exposed as "A &amp; B",
            // and the setter decodes it back when reading XML.
            get { return System.Net.WebUtility.HtmlEncode(Name); }
            set { Name = System.Net.WebUtility.HtmlDecode(value); }
        }
        [XmlElement("Address")]
        public String AddressXML {
            get { return System.Net.WebUtility.HtmlEncode(Address); }
            set { Address = System.Net.WebUtility.HtmlDecode(value); }
        }
        [XmlElement("Contact")]
        public String ContactXML {
            get { return System.Net.WebUtility.HtmlEncode(Contact); }
            set { Contact = System.Net.WebUtility.HtmlDecode(value); }
        }

        public void FromDeviceInfo(DataValueInfoDevice device) {
            Clear();
            if (device == null) {
                return;
            }
            // GetOrCreate is used, but the null check still decides whether the fields are read
            // and whether the object becomes valid.
            InfoGroup infoGroup = device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.SupVisor);
            if (infoGroup != null) {
                // Each item is read in its own try block, so a failure on one leaves only that
                // field at its cleared value while the others are still read.
                try {
                    this.Name = infoGroup.Items.GetOrCreate<DataValuePrimitiveString>(
                                ConstantItems.Device.InfoGroups.SupVisorDataNames.Name).Value;
                }
                catch { }
                try {
                    this.Address = infoGroup.Items.GetOrCreate<DataValuePrimitiveString>(
                                ConstantItems.Device.InfoGroups.SupVisorDataNames.Address).Value;
                }
                catch { }
                try {
                    this.Contact = infoGroup.Items.GetOrCreate<DataValuePrimitiveString>(
                                ConstantItems.Device.InfoGroups.SupVisorDataNames.Contact).Value;
                }
                catch { }
                // Marked valid once the group exists, even if every item read failed.
                valid = true;
            }
        }
        /// <summary>
        /// Joins the non-blank, non-placeholder fields with " / "; for example Name "X", Address
        /// "---" and Contact "Y" gives "X / Y", and all placeholders give an empty string.
        /// </summary>
        public String AsOneLineText() {
            Boolean add = false;
            StringBuilder sb = new StringBuilder();
            if (!String.IsNullOrWhiteSpace(this.Name) &&
                    this.Name != "---") {
                sb.Append(this.Name);
                add = true;
            }
            else { add = false; }
            if (!String.IsNullOrWhiteSpace(this.Address) &&
                    this.Address != "---") {
                // add records whether an earlier field was written, so a separator never leads the
                // text.
                if (add) { sb.Append(" / "); }
                sb.Append(this.Address);
                add = true;
            }
            if (!String.IsNullOrWhiteSpace(this.Contact) &&
                    this.Contact != "---") {
                if (add) { sb.Append(" / "); }
                sb.Append(this.Contact);
            }
            return sb.ToString();
        }
        /// <summary>
        /// The target is passed by ref so that a null target is replaced by a new instance the
        /// caller receives; only the three text fields are copied.
        /// </summary>
        public void CopyTo(ref SupVisionInfo supVisionInfoTarget) {
            if (supVisionInfoTarget == null) { supVisionInfoTarget = new SupVisionInfo(); }
            supVisionInfoTarget.Name = this.Name;
            supVisionInfoTarget.Address = this.Address;
            supVisionInfoTarget.Contact = this.Contact;
        }
    }
}
