/*
 * Stores a field value in two parts. ToXml and FromXml carry the field size as ValCount, and
 * FromXml creates the field through CreateField from it. DataTo and DataFrom record the store form
 * as ValForm and move the data. Only ExtBin moves data, through ToBin and FromBin with the given
 * directory and file name; the other forms write or read nothing beyond ValForm.
 */
using System;
using System.Xml;
using Constants = UniversalXmlV4.Constants;
using UniversalDataV4.Values;

namespace UniversalXmlV4.Values
{
    internal partial class DataValueFieldXml
    {
        #region To ...

        /* *******************************************************************
        * 
        * ToXml
        */

        public static void ToXml(XmlTextWriter xtw, DataValueFieldBase dataValueFieldBase)
        {
            xtw.WriteAttributeString("ValCount", dataValueFieldBase.ValueCount.ToString());
        }

        /* *******************************************************************
        * 
        * DataTo
        */

        public static void DataTo(string directory, string fileName, XmlTextWriter xtw, DataValueFieldBase dataValueFieldBase, Constants.EnumStoreValuesType storeValuesType)
        {
            // ValForm is written while the start tag is still open, so DataFrom can tell how the
            // data was stored.
            xtw.WriteAttributeString("ValForm", storeValuesType.ToString());

            switch (storeValuesType)
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    ToBin(directory, fileName, dataValueFieldBase);
                    break;
                case Constants.EnumStoreValuesType.ExtTxt:
                case Constants.EnumStoreValuesType.IntBase64:
                case Constants.EnumStoreValuesType.IntHex:
                default:
                    break;
            }
        }

        #endregion
        #region From ...

        /* *******************************************************************
        * 
        * FromXml
        */

        public static void FromXml(XmlTextReader xtr, DataValueFieldBase dataValueFieldBase)
        {
            string sValueCount = xtr.GetAttribute("ValCount", "");
            // Int32.Parse throws when ValCount is missing or not a number.
            dataValueFieldBase.CreateField(System.Int32.Parse(sValueCount));
        }
        /* *******************************************************************
        * 
        * DataFrom
        */

        public static void DataFrom(string directory, string fileName, XmlTextReader xtr, DataValueFieldBase dataValueFieldBase)
        {
            string sValueForm = xtr.GetAttribute("ValForm", "");

            // Enum.Parse expects the member name DataTo wrote, such as ExtBin; an unknown or
            // missing name throws.
            switch ((Constants.EnumStoreValuesType)Enum.Parse(typeof(Constants.EnumStoreValuesType), sValueForm))
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    FromBin(directory, fileName, dataValueFieldBase);
                    break;
                case Constants.EnumStoreValuesType.ExtTxt:
                case Constants.EnumStoreValuesType.IntBase64:
                case Constants.EnumStoreValuesType.IntHex:
                default:
                    break;
            }
        }

        #endregion

    }
}
