/*
 * Holds a patient's name, identifier and note, loaded from the patient's basic info group, with
 * HTML-encoded XML properties in front of plain fields the serializer ignores. A new instance
 * starts with empty strings, but Clear, which FromPatientInfo calls first, sets all three to
 * "---". valid is a public field that only FromPatientInfo sets to true.
 */
using System;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.InfGroups;
using UniversalDataV4.ValuesInfos;

namespace UniversalDataV4.PersonalInfo {
    public class UserInfo {
        public Boolean valid = false;

        public void Clear() {
            Name = Ident = Note = "---";
            valid = false;
        }

        [XmlIgnore]
        public String Name = String.Empty;
        [XmlIgnore]
        public String Ident = String.Empty;
        [XmlIgnore]
        public String Note = String.Empty;
        [XmlElement("Name")]
        public String NameXML {
            get { return System.Net.WebUtility.HtmlEncode(Name); }
            set { Name = System.Net.WebUtility.HtmlDecode(value); }
        }
        [XmlElement("Ident")]
        public String IdentXML {
            get { return System.Net.WebUtility.HtmlEncode(Ident); }
            set { Ident = System.Net.WebUtility.HtmlDecode(value); }
        }
        [XmlElement("Note")]
        public String NoteXML {
            get { return System.Net.WebUtility.HtmlEncode(Note); }
            set { Note = System.Net.WebUtility.HtmlDecode(value); }
        }
        public void FromPatientInfo(DataValueInfoPatient infoPatient) {
            Clear();
            if (infoPatient == null) {
                return;
            }
            // When Get yields null the fields stay at "---" and valid stays false.
            InfoGroup infoGroup = infoPatient.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);
            if (infoGroup != null) {
                try {
                    // The name is the last name, one space, then the first name, both read through
                    // the Opravy helpers; if either call throws, Name keeps "---".
                    this.Name = Opravy.GetNameLast(infoGroup) + " " + Opravy.GetNameFirst(infoGroup);
                }
                catch { }
                try {
                    this.Ident = infoGroup.Items.Get<DataValuePrimitiveString>
                        (ConstantItems.Patient.InfoGroups.BasicItems.Ident).Value;
                }
                catch { }
                try {
                    this.Note = infoGroup.Items.Get<DataValuePrimitiveString> 
                        (ConstantItems.Patient.InfoGroups.BasicItems.Note).Value;
                }
                catch { }
                // Set once the group exists, even if every item read failed.
                valid = true;
            }
        }
        /// <summary>
        /// Separators are always written, so a cleared object gives "--- / --- / ---".
        /// </summary>
        public String AsString() {
            return this.Name + " / " + this.Ident + " / " + this.Note;
        }

        /// <summary>
        /// Falls back to "Pacient" until a group has been loaded; after that it returns Name, which
        /// is "---" if the name read failed.
        /// </summary>
        public String AsStringForFileName() {
            if(!valid) { return "Pacient"; }
            return this.Name;
        }
    }
}
