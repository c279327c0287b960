/*
 * Writes and reads the common optional attributes of a value: name, time, description id and valid
 * flag. Each attribute is written only when it is set. On reading, an attribute is used only when
 * it is present and not blank, so missing ones leave the target's current values in place.
 */
using System;
using System.Xml;
using Constants = UniversalXmlV4.Constants;
using UniversalDataV4.Values;
using System.Windows;

namespace UniversalXmlV4.Values
{
    /// <summary>
    /// Klasa metod statycznych reprezentuje odpowiednik dla klasy DataValueBase.
    /// </summary>
    internal class DataValueBaseXml
    {
        /* ******************************************************************
        * 
        * ToXml
        */
        public static void ToXml(XmlTextWriter xtw, DataValueExtBase dataValueBase)
        {
            if (!String.IsNullOrWhiteSpace(dataValueBase.Name))
            {
                xtw.WriteAttributeString("Name", dataValueBase.Name);
            }
            // Time is written only when DateTimeXMLSpecified is set. The quoted letters in
            // dateTimeFormat are literal separators, and FromXml parses the text with the same
            // format.
            if (dataValueBase.DateTimeXMLSpecified)
            {
                xtw.WriteAttributeString("Time", dataValueBase.DateTime.ToString(Constants.dateTimeFormat));
            }

            if (!String.IsNullOrWhiteSpace(dataValueBase.DescIdent))
            {
                xtw.WriteAttributeString("DscId", dataValueBase.DescIdent);
            }

            if (dataValueBase.ValidSpecified)
            {
                // The Boolean text is lowercased to true or false. Boolean.Parse accepts either
                // case when it is read back.
                xtw.WriteAttributeString("Valid", dataValueBase.Valid.ToString().ToLower());
            }
        }

        /* ******************************************************************
        * 
        * FromXml
        */
        public static void FromXml(XmlTextReader xtr, DataValueExtBase dataValueBase)
        {
            string s;
            s = xtr.GetAttribute("Name", "");
            if (s != null && !String.IsNullOrWhiteSpace(s))
            {
                dataValueBase.Name = s;
            }
            s = xtr.GetAttribute("Time", "");
            if (s != null && !String.IsNullOrWhiteSpace(s))
            {
                // ParseExact throws if the text does not match dateTimeFormat exactly.
                dataValueBase.DateTime = DateTime.ParseExact(s, Constants.dateTimeFormat, null);
            }
            s = xtr.GetAttribute("DscId", "");
            if (s != null && !String.IsNullOrWhiteSpace(s))
            {
                dataValueBase.DescIdent = s;
            }
            s = xtr.GetAttribute("Valid", "");
            if (s != null && !String.IsNullOrWhiteSpace(s))
            {
                dataValueBase.Valid = Boolean.Parse(s);
            }
        }
    }
}
