/*
 * Removes two child nodes from a DataNodeXml built on a temporary folder and checks that only the
 * untouched value's file is left there.
 */
using System;
using System.IO;
using UniversalXmlV4.Node;
using Xunit;

namespace Tests.UniversalXmlV4
{
    public class DataNodeXmlTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "s7-" + Guid.NewGuid().ToString("N"));

        public DataNodeXmlTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // the viewer's Remove: a value's files (xml and side files) and an info item's folder (a node made by AddChild) go away
        [Fact]
        public void RemoveChildDeletesValueFilesAndInfoFolder()
        {
            // Value V0000001 gets both an xml and a dat file, so the check shows every file
            // sharing that base name is removed.
            foreach (string file in new[] { "V0000001.xml", "V0000001.dat", "V0000002.xml" })
                File.WriteAllText(Path.Combine(dir, file), string.Empty);
            string infoDir = Directory.CreateDirectory(Path.Combine(dir, "V0000003")).FullName;
            File.WriteAllText(Path.Combine(infoDir, "Value.xml"), string.Empty);

            DataNodeXml parent = new DataNodeXml(dir, false);
            parent.RemoveChild(new DataNodeXml(dir, "V0000001", false));
            // This node points inside the V0000003 folder, yet the assertion expects that folder
            // itself to be gone.
            parent.RemoveChild(new DataNodeXml(infoDir, "Value", false));

            Assert.Equal(new[] { Path.Combine(dir, "V0000002.xml") }, Directory.GetFileSystemEntries(dir));
        }
    }
}
