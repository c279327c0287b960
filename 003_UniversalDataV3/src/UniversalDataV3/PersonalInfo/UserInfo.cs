using System.Net;
using System.Xml.Serialization;
using UniversalDataV3.InfGroups;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;

namespace UniversalDataV3.PersonalInfo
{
    /// <summary>
    /// Info o jménu uživatele z DataValueInfoPatient ({Patient} Celé jméno pacienta, Domací heslo (id) pacienta, Poznámka → Pole)
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// Vyčistí
        /// </summary>
        public void Clear()
        {
            // Clear sets all three fields to "---", while the field initializers use empty
            // strings, so a new instance and a cleared one differ.
            this.Name = this.Ident = this.Note = "---";
            valid = false;
        }

        /// <summary>
        /// Validní hodnoty?
        /// </summary>
        public bool valid = false;

        /// <summary>
        /// Jméno  pro serializaci
        /// </summary>
        [XmlElement("Name")]
        public string NameXML
        {
            // Encoded on write and decoded on read, so the XML round trip returns the original
            // text.
            get { return WebUtility.HtmlEncode(Name); }
            set { Name = WebUtility.HtmlDecode(value); }
        }

        /// <summary>
        /// Ident pro serializaci
        /// </summary>
        [XmlElement("Ident")]
        public string IdentXML
        {
            get { return WebUtility.HtmlEncode(Ident); }
            set { Ident = WebUtility.HtmlDecode(value); }
        }

        /// <summary>
        /// Poznámka pro serializaci
        /// </summary>
        [XmlElement("Note")]
        public string NoteXML
        {
            get { return WebUtility.HtmlEncode(Note); }
            set { Note = WebUtility.HtmlDecode(value); }
        }

        /// <summary>
        /// Jméno
        /// </summary>
        [XmlIgnore]
        public string Name = string.Empty;

        /// <summary>
        /// Identifikace
        /// </summary>
        [XmlIgnore]
        public string Ident = string.Empty;

        /// <summary>
        /// Poznámka
        /// </summary>
        [XmlIgnore]
        public string Note = string.Empty;

        /// <summary>
        /// Převede hodnoty do této třídy
        /// </summary>
        /// <param name="infoPatient"></param>
        public void FromPatientInfo(DataValueInfoPatient infoPatient)
        {
            this.Clear();
            if (infoPatient == null) return;

            // Get is used here, not GetOrCreate. A null group leaves the "---" values and valid
            // false.
            InfoGroup info = infoPatient.InfoGroups.Get(Constants.ConstantItems.Patient.InfoGroups.Basic);
            if (info != null)
            {
                try {
                    // Name is built as "last first" with one space, e.g. "Last" and "First" give
                    // "Last First". If either read throws, Name stays "---".
                    string nameLast =  Opravy.GetNameLast(info);
                    string nameFirst = Opravy.GetNameFirst(info);
                    this.Name =  nameLast  + " " + nameFirst;
                }
                catch { }

                try {
                    this.Ident = info.Items.Get<DataValuePrimitiveString>(Constants.ConstantItems.Patient.InfoGroups.BasicItems.Ident).Value;
                }
                catch { }

                try {
                    this.Note = info.Items.Get<DataValuePrimitiveString>(Constants.ConstantItems.Patient.InfoGroups.BasicItems.Note).Value;
                }catch { }

                // Valid is set whenever the group exists, even if some item reads threw.
                this.valid = true;
            }
        }

        /// <summary>
        /// Zobrazí hodnoty v textové formě
        /// </summary>
        /// <returns></returns>
        public string AsString()
        {
            // Placeholders are not filtered here. A cleared instance gives "--- / --- / ---".
            return this.Name + " / " + this.Ident + " / " + this.Note;
        }

        /// <summary>
        /// Převedené na tvar vhodný za jméno souboru
        /// </summary>
        /// <returns></returns>
        public string AsStringForFileName()
        {
            // When not valid, this returns the fixed text "Pacient". Otherwise Name is returned
            // exactly as stored, with no characters changed.
            return  valid? this.Name: "Pacient";
        }
    }
}
