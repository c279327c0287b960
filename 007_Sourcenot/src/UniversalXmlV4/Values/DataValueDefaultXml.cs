/*
 * Stores each named value of a DataValueExtBase as an XML attribute named after the value,
 * converting through the object's ValueToString and ValueFromString with the Default string
 * format. Both methods show any exception in a message box instead of passing it on. A failure
 * therefore stops at that name, and the remaining names are skipped.
 */
using System;
using System.Xml;
using System.Windows;

using Convert = UniversalDataV4.Convert;
using UniversalDataV4.Values;

namespace UniversalXmlV4.Values
{
    /// <summary>
    /// Klasa metod statycznych reprezentuje odpowiednik dla klasy DataValueBase.
    /// </summary>
    internal class DataValueDefaultXml
    {
        /* ******************************************************************
        * 
        * ToXml
        */
        public static void ToXml(XmlTextWriter xtw, DataValueExtBase dataValueExtBase)
        {
            string sValue = null;

            try
            {
                foreach (string name in dataValueExtBase.ValueNames)
                {
                    // Only names for which ValueToString returns true produce an attribute.
                    if (dataValueExtBase.ValueToString(name, out sValue, Convert.DataConvert.EnumStringFormat.Default))
                    {
                        xtw.WriteAttributeString(name, sValue);
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueDefaultXml - ToXml !!!");
            }
        }

        /* ******************************************************************
        * 
        * FromXml
        */
        public static void FromXml(XmlTextReader xtr, DataValueExtBase dataValueExtBase)
        {
            string sValue = null;

            try
            {
                foreach (string name in dataValueExtBase.ValueNames)
                {
                    sValue = xtr.GetAttribute(name, string.Empty);
                    // A missing or blank attribute is skipped, leaving that value as it was.
                    if (sValue != null && !string.IsNullOrWhiteSpace(sValue))
                    {
                        dataValueExtBase.ValueFromString(name, sValue, Convert.DataConvert.EnumStringFormat.Default);
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueDefaultXml - FromXml !!!");
            }
        }

    }
}
