/*
 * Writes and reads the point list of a line graphic; both sides leave other graphic types
 * untouched. ToXml adds a Points element holding one Point element per point, with X and Y
 * attributes. FromXml reads Point elements back and appends them to the lines object with Add.
 */
using System.Xml;

using UniversalDataV4.ValuesGraphics;
using UniversalDataV4.Constants;


namespace UniversalXmlV4.Values
{
    internal class DataValueGraphicsXml
    {
        /* *******************************************************************
        * 
        * ToXml
        */
        public static void ToXml(XmlTextWriter xtw, DataValueGraphicsBase dataValueGraphicsBase)
        {
            // Masking with ValueTypeMask keeps only the value-type bits, so other flags set in
            // DataValueType do not affect the Lins test.
            if ((dataValueGraphicsBase.DataValueType & ConstantTypes.EnumDataValueType.ValueTypeMask) == ConstantTypes.EnumDataValueType.Lins)
            {
                DataValueGraphicsLines dataValueGraphicsLines = (DataValueGraphicsLines)dataValueGraphicsBase;

                xtw.WriteStartElement("Points");
                foreach (DataValueGraphicsHelpPoint point in dataValueGraphicsLines.All)
                {
                    xtw.WriteStartElement("Point");
                    // X and Y are written with the current culture's default number text, and
                    // FromXml parses them with Single.Parse.
                    xtw.WriteAttributeString("X", point.x.ToString());
                    xtw.WriteAttributeString("Y", point.y.ToString());
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
            }
        }

        /* *******************************************************************
        * 
        * FromXml
        */
        public static void FromXml(XmlTextReader xtr, DataValueGraphicsBase dataValueGraphicsBase)
        {
            if ((dataValueGraphicsBase.DataValueType & ConstantTypes.EnumDataValueType.ValueTypeMask) == ConstantTypes.EnumDataValueType.Lins)
            {
                DataValueGraphicsLines dataValueGraphicsLines = (DataValueGraphicsLines)dataValueGraphicsBase;

                // Reading goes on until Read returns false at the end of the input. Every Point
                // element met on the way is added, not only those inside Points.
                while (xtr.Read())
                {
                    if (xtr.Name == @"Point")
                    {
                        DataValueGraphicsHelpPoint point = new DataValueGraphicsHelpPoint();
                        // Attributes are walked one by one. X and Y are parsed as Single, and any
                        // other attribute is ignored.
                        while (xtr.MoveToNextAttribute())
                        {
                            switch (xtr.Name)
                            {
                                case @"X":
                                    point.x = System.Single.Parse(xtr.Value);
                                    break;
                                case @"Y":
                                    point.y = System.Single.Parse(xtr.Value);
                                    break;
                                default:
                                    break;
                            }
                        }
                        dataValueGraphicsLines.Add(point);
                    }
                }
            }
        }




    }
}
