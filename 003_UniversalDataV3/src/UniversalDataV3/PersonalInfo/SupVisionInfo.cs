/*
 * Holds a supervisor's name, address and contact, loaded from a device's info group, written to
 * XML, shown as one line of text and copied to another instance. Clear resets the fields to a
 * "---" placeholder and marks the data invalid. FromDeviceInfo always starts from that cleared
 * state, so any field it cannot read keeps the placeholder. The XML properties wrap the plain
 * fields, HTML-encoding them on the way out and decoding them on the way in.
 */
using System.Net;
using System.Xml.Serialization;
using UniversalDataV3.InfGroups;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;

namespace UniversalDataV3.PersonalInfo
{
    /// <summary>
    /// Info o dozoru z DataValueInfoDevice ({Device} Název dozoru, Adresa dozoru, Kontužtní info)
    /// </summary>
    public class SupVisionInfo
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public SupVisionInfo(){}

        /// <summary>
        /// Validní hodnoty?
        /// </summary>
         bool valid = false;

        /// <summary>
        /// Vyčistí
        /// </summary>
        public void Clear()
        {
            // "---" is the empty marker that AsOneLineText checks for, so a cleared name or
            // address adds nothing to the one-line text; an empty Contact is skipped there as
            // well.
            this.Name = this.Address = "---";
            Contact = string.Empty;
            valid = false;
        }

        /// <summary>
        /// Validní hodnoty?
        /// </summary>
        public bool IsValid { get { return valid; } }


        /// <summary>
        /// Jméno dozoru pro serializaci
        /// </summary>
        [XmlElement("Name")]
        public string NameXML
        {
            // The stored text is HTML-encoded before serialization, so "A & B" is written as "A
            // &amp; B"; the setter decodes it, which keeps Name as plain text after a round trip.
            get { return WebUtility.HtmlEncode(Name); }
            set { Name = WebUtility.HtmlDecode(value); }
        }

        /// <summary>
        /// Adresa dozoru pro serializaci
        /// </summary>
        [XmlElement("Address")]
        public string AddressXML
        {
            get { return WebUtility.HtmlEncode(Address); }
            set { Address = WebUtility.HtmlDecode(value); }
        }

        /// <summary>
        /// Kontakt pro serializaci
        /// </summary>
        [XmlElement("Contact")]
        public string ContactXML
        {
            get { return WebUtility.HtmlEncode(Contact); }
            set { Contact = WebUtility.HtmlDecode(value); }
        }

        /// <summary>
        /// Jméno dozoru
        /// </summary>
        [XmlIgnore]   
        public string Name = "---";

        /// <summary>
        /// Adresa dozoru
        /// </summary>
        [XmlIgnore]
        public string Address = "---";

        /// <summary>
        /// Kontakt
        /// </summary>
        [XmlIgnore]
        public string Contact = string.Empty;

        /// <summary>
        /// Převede hodnoty do této třídy
        /// </summary>
        /// <param name="device"></param>
        public void FromDeviceInfo(DataValueInfoDevice device)
        {
            // Clearing first means a null device, or a lookup that fails, leaves the placeholders
            // and valid set to false rather than values from an earlier call.
            this.Clear();
            if (device == null) return;
            
            InfoGroup info = device.InfoGroups.GetOrCreate(Constants.ConstantItems.Device.InfoGroups.Names.SupVisor);
            if (info != null)
            {
                // Each field is read in its own try block, so an exception on one field leaves
                // only that field at its cleared value while the others still load.
                try {
                    this.Name = info.Items.GetOrCreate<DataValuePrimitiveString>(Constants.ConstantItems.Device.InfoGroups.SupVisorDataNames.Name).Value;
                } catch {}
                try {
                    this.Address = info.Items.GetOrCreate<DataValuePrimitiveString>(Constants.ConstantItems.Device.InfoGroups.SupVisorDataNames.Address).Value;
                } catch {}
                try {
                    this.Contact = info.Items.GetOrCreate<DataValuePrimitiveString>(Constants.ConstantItems.Device.InfoGroups.SupVisorDataNames.Contact).Value;
               } catch {}
                // Valid is set whenever the group was found, even if all three reads above failed.
                this.valid = true;
            }
        }

       /// <summary>
        /// Zobrazí hodnoty v textové formě (jeden řetezec)
        /// </summary>
        /// <returns></returns>
        public string AsOneLineText()
        {
            bool itemShown = false;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // A field is shown only if it is non-blank and not "---". The " / " separator goes in
            // only after something has been shown; for example, Name "---", Address "Main 1" and
            // Contact "123" give "Main 1 / 123".
            if (!string.IsNullOrWhiteSpace(this.Name) && this.Name != "---")
            {
                builder.Append(this.Name);
                itemShown = true;
            }
            else
            {
                itemShown = false;
            }

            if (!string.IsNullOrWhiteSpace(this.Address) && this.Address != "---")
            {
                if (itemShown) builder.Append(" / ");
                builder.Append(this.Address);
                itemShown = true;
            }


            if (!string.IsNullOrWhiteSpace(this.Contact) && this.Contact != "---")
            {
                if (itemShown) builder.Append(" / ");
                builder.Append(this.Contact);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Kopíruje info do zadané instance
        /// </summary>
        /// <param name="supVisionInfoTarget"></param>
        public void CopyTo( ref SupVisionInfo supVisionInfoTarget)
        {
            // The ref parameter lets a null target be replaced by a new instance that the caller
            // receives. Only the three strings are copied, and the target's valid flag is left as
            // it was.
            if (supVisionInfoTarget == null) supVisionInfoTarget =  new SupVisionInfo();
            supVisionInfoTarget.Name = this.Name;
            supVisionInfoTarget.Address = this.Address;
            supVisionInfoTarget.Contact = this.Contact;
        }
    }

}
