/*
 * Writes field and matrix values the way the store does. Each value is an XML element named DV
 * plus its value type: the type's ToXml fills the element and DataTo puts the numbers in a side
 * file next to it. Reading opens the same xml and steps onto that element, then FromXml and
 * DataFrom rebuild the value. Each test uses its own temporary folder.
 */
using System;
using System.IO;
using System.Xml;
using UniversalDataV4.Values;
using UniversalXmlV4;
using UniversalXmlV4.Values;
using Xunit;

namespace Tests.UniversalXmlV4
{
    /// <summary>
    /// The value's element is written and read as MainXml.ValueToXml / ValueFromXml do it
    /// (their own bodies name WPF types, so they can't run under Mono).
    /// </summary>
    public class StoreSideFilesTests : IDisposable
    {
        private const string fileName = "V0000002";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "s7-" + Guid.NewGuid().ToString("N"));

        public StoreSideFilesTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Starts the value's element but leaves it open. The caller adds the attributes and
        /// side-file data, then closes the element with WriteEndElement before the writer is
        /// disposed.
        /// </summary>
        private XmlTextWriter CreateValue(DataValueExtBase value)
        {
            XmlTextWriter xtw = new XmlTextWriter(Path.Combine(dir, fileName + ".xml"), null);
            xtw.WriteStartElement("DV" + value.DataValueType);
            return xtw;
        }

        private XmlTextReader OpenValue()
        {
            // Whitespace is skipped, and one Read places the reader on the value's element before
            // any value reader is called.
            XmlTextReader xtr = new XmlTextReader(Path.Combine(dir, fileName + ".xml"));
            xtr.WhitespaceHandling = WhitespaceHandling.None;
            xtr.Read();
            return xtr;
        }

        [Fact]
        public void FieldValuesGoToTheBinaryFileAndComeBack()
        {
            DataValueFieldInt32 saved = new DataValueFieldInt32("F", new[] { 7, -3, int.MaxValue });
            using (XmlTextWriter xtw = CreateValue(saved))
            {
                DataValueFieldXml.ToXml(xtw, saved);
                DataValueFieldXml.DataTo(dir, fileName, xtw, saved, Constants.EnumStoreValuesType.ExtBin);
                xtw.WriteEndElement();
            }

            // Three Int32 values at four bytes each give exactly 12 bytes, so the ExtBin side file
            // holds the raw numbers and nothing else.
            Assert.Equal(12, new FileInfo(Path.Combine(dir, fileName + ".dat")).Length);
            DataValueFieldInt32 field = new DataValueFieldInt32();
            using (XmlTextReader xtr = OpenValue())
            {
                DataValueFieldXml.FromXml(xtr, field);
                DataValueFieldXml.DataFrom(dir, fileName, xtr, field);
            }
            Assert.Equal(saved.Values, field.Values);
        }

        [Theory]
        [InlineData(Constants.EnumStoreValuesType.ExtBin)]
        [InlineData(Constants.EnumStoreValuesType.ExtTxt)]
        public void MatrixValuesGoToTheSideFileAndComeBack(Constants.EnumStoreValuesType storeValuesType)
        {
            // The values include 0.1 + 0.2, a tiny negative, double.MaxValue and zero. The text
            // form (ExtTxt) must round-trip these doubles exactly, just as the binary form does.
            DataValueMatrix2DDouble saved = new DataValueMatrix2DDouble("M", new[,] { { 0.1 + 0.2, -1e-7, 3 }, { 1234.56789, double.MaxValue, 0 } });
            using (XmlTextWriter xtw = CreateValue(saved))
            {
                DataValueMatrixXml.ToXml(xtw, saved);
                DataValueMatrixXml.DataTo(dir, fileName, xtw, saved, storeValuesType);
                xtw.WriteEndElement();
            }

            DataValueMatrix2DDouble matrix = new DataValueMatrix2DDouble();
            using (XmlTextReader xtr = OpenValue())
            {
                DataValueMatrixXml.FromXml(xtr, matrix);
                DataValueMatrixXml.DataFrom(dir, fileName, xtr, matrix);
            }
            // The 2 by 3 array gives SizeX 2 (the first dimension) and SizeY 3 (the second).
            Assert.Equal(2, matrix.SizeX);
            Assert.Equal(3, matrix.SizeY);
            Assert.Equal(saved.Values, matrix.Values);
        }
    }
}
