/*
 * Writes a numbered IMU item list into an in-memory XML string, inside a DVUniversal element, and
 * reads it back. The checks confirm that the item's number and values survive the round trip.
 */
using System.IO;
using System.Xml;
using UniversalDataV4.ValuesItemsUni;
using Xunit;

namespace Tests.UniversalXmlV4
{
    public class UniItemsXmlTests
    {
        [Fact]
        public void NumberedItemsKeepTheirInt64NumberAndValues()
        {
            DataValueItemsNumberIMU9Double imu = new DataValueItemsNumberIMU9Double { ItemValueDest = 3 };
            // 5000000000 is above Int32.MaxValue (2147483647), so the check fails if Number is
            // narrowed to 32 bits anywhere along the way.
            imu.AddValueUni(new ItemIMU9Double { Number = 5000000000L, Ax = 1.25, Mz = -2.5 });
            StringWriter text = new StringWriter();
            using (XmlTextWriter xtw = new XmlTextWriter(text))
            {
                xtw.WriteStartElement("DVUniversal");
                DataValuesNumberUniXml.ToXml(xtw, imu);
                xtw.WriteEndElement();
            }

            DataValueItemsNumberIMU9Double read = new DataValueItemsNumberIMU9Double();
            using (XmlTextReader xtr = new XmlTextReader(new StringReader(text.ToString())))
            {
                // One Read moves onto the DVUniversal element before FromXml is called.
                xtr.Read();
                DataValuesNumberUniXml.FromXml(xtr, read);
            }
            ItemIMU9Double item = Assert.IsType<ItemIMU9Double>(Assert.Single(read.ValuesBase));
            Assert.Equal(5000000000L, item.Number);
            Assert.Equal(1.25, item.Ax);
            Assert.Equal(-2.5, item.Mz);
        }
    }
}
