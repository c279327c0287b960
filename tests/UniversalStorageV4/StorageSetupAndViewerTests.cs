using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using UniversalDataV4.Constants;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.Values;
using UniversalStorageV4;
using Constants = UniversalStorageV4.Constants;
using UniversalStorageV4.Viewer;
using XUtils.Setup;
using Xunit;

namespace Tests.UniversalStorageV4
{
    public class StorageSetupAndViewerTests
    {
        // StorageMain.Open: both setups in <PathSetup>/UniversalStorage, created with defaults, read back after a change
        [Fact]
        public void SetupsCreatedWithDefaultsAndReadBack()
        {
            // A fresh folder for each run means there are no setup files yet, so LoadOrCreate has
            // to create them.
            string dir = Path.Combine(Path.GetTempPath(), "s6-setup-" + Guid.NewGuid().ToString("N"), "UniversalStorage");
            try
            {
                var global = new SetupWrapper<SetupGlobal>(true) { FileName = "StorageSetupGlobal", FilePath = dir };
                var export = new SetupWrapper<SetupExport>(true) { FileName = "StorageSetupExport", FilePath = dir };
                // With no file present, LoadOrCreate gives the defaults checked below.
                global.LoadOrCreate();
                export.LoadOrCreate();

                // Open() builds the root only for Version4; the viewer needs a colour name and a font size
                Assert.Equal(Constants.EnumStorageVersion.Version4, global.Items.version);
                Assert.True(System.Drawing.Color.FromName(global.Items.colorForSelectName).IsKnownColor);
                Assert.True(global.Items.fontSize > 0);

                global.Items.xmlDatabaseDir = "D:\\Data";
                // Every changed field must survive Save and a fresh load.
                global.Items.version = Constants.EnumStorageVersion.Version3;
                global.Save();
                export.Items.lastExportDir = "E:\\Export";
                export.Save();

                // These are new wrappers, so the values come from the files and not from memory.
                var global2 = new SetupWrapper<SetupGlobal>(true) { FileName = "StorageSetupGlobal", FilePath = dir };
                var export2 = new SetupWrapper<SetupExport>(true) { FileName = "StorageSetupExport", FilePath = dir };
                global2.LoadOrCreate();
                export2.LoadOrCreate();
                Assert.Equal("D:\\Data", global2.Items.xmlDatabaseDir);
                Assert.Equal(Constants.EnumStorageVersion.Version3, global2.Items.version);
                Assert.Equal("E:\\Export", export2.Items.lastExportDir);
            }
            finally
            {
                // Delete the parent GUID folder, not only UniversalStorage.
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        // a row of the viewer shows the ident and note of the Basic group, and the date in the viewer's format
        [Fact]
        public void RowShowsBasicGroupAndDate()
        {
            var patient = new DataValueInfoPatient("Jan Novak") { DateTime = new DateTime(2021, 2, 3, 4, 5, 6) };
            var basic = patient.InfoGroups.Add(ConstantItems.Patient.InfoGroups.Basic);
            basic.Items.Add(new DataValuePrimitiveString(ConstantItems.Patient.InfoGroups.BasicItems.Ident, "1.1.1980"));

            // Ident comes from the Basic group. A missing Note shows as an empty string.
            var row = new ItemToShow() { data = patient };
            Assert.Equal("1.1.1980", row.Ident);
            Assert.Equal(string.Empty, row.Note);
            // The date is written year/month/day with a 24-hour time.
            Assert.Equal("2021/02/03 04:05:06", row.DateTime);
            // When no date has been set, the row shows "---".
            Assert.Equal("---", new ItemToShow() { data = new DataValueInfoPatient("Patient") }.DateTime);
        }

        // Edit (viewer): the WinForms dialog edits the InfoGroups items in place, with the caption the viewer gives in Name,
        // and marks the edited ones changed: the store's Update (MainXml, not loadable under Mono) writes only those
        [Fact]
        public void EditDialogWritesItemsBack()
        {
            var patient = new DataValueInfoPatient("Patient");
            var basic = patient.InfoGroups.Add(ConstantItems.Patient.InfoGroups.Basic);
            basic.Items.Add(new DataValuePrimitiveString(ConstantItems.Patient.InfoGroups.BasicItems.Note, "old"));
            basic.Items.Add(new DataValuePrimitiveString(ConstantItems.Patient.InfoGroups.BasicItems.NameFirst, "Jan"));
            // Clearing the flag means only the dialog's edit can set it again.
            basic.Change = false; // as loaded from the store

            using (var dlg = new DlgItemsForm() { Name = "Nastavení údajů pro : Patient", Infos = patient.InfoGroups })
            {
                // Show creates the controls; the grid is then taken as Controls[0].
                dlg.Show();
                Assert.Equal("Nastavení údajů pro : Patient", dlg.Text);

                // as the PropertyGrid reads and writes the rows
                var rows = (ICustomTypeDescriptor)((System.Windows.Forms.PropertyGrid)dlg.Controls[0]).SelectedObject;
                // Properties are named by item name, and each one's category is its info group's
                // name.
                PropertyDescriptorCollection properties = rows.GetProperties(new Attribute[0]);
                Assert.Equal("Jan", properties["NameFirst"].GetValue(rows));
                Assert.Equal(ConstantItems.Patient.InfoGroups.Basic, properties["Note"].Category);
                properties["Note"].SetValue(rows, "new");
                // The checks below run after the dialog is closed and disposed.
                dlg.Close();
            }

            Assert.Equal("new", basic.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.Note).Value);
            Assert.Equal("Jan", basic.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.NameFirst).Value);
            // Only the edited item is marked changed. The untouched one keeps ChangeData false.
            Assert.True(basic.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.Note).ChangeData);
            Assert.False(basic.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.NameFirst).ChangeData);
        }
    }
}
