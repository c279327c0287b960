/*
 * Exports the 2D byte matrices of selected devices as comma-separated text files in a folder tree.
 * ToTarget asks the user to pick patients or devices, then a target folder, and stores that folder
 * back into the SetupExport. Each selected node is searched for device nodes. Each device is
 * loaded and gets a Patient, Device, DataSet and DataList folder chain, with one CSV file per
 * matrix. A message box reports completion once every selection has been processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using UniversalDataV4;
using UniversalDataV4.Constants;
using UniversalDataV4.Export;
using UniversalDataV4.Items;
using UniversalDataV4.Node;
using UniversalDataV4.NodeLoadSaveUpdate;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalStorageV4.Main;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Measure;

using XUtils.DirsAndFiles;
using EvtaDor.Navigate;
using XUtils.Time;


namespace UniversalStorageV4.ExportImport
{
    public class Export
    {
        /// <summary>
        /// Holds the time the type was first used. The static constructor sets it once.
        /// </summary>
        static DateTime dateTimeFirst;

        static Export()
        {
            dateTimeFirst = DateTime.Now;
        }

        /// <summary>
        /// Passes a new SetupExport on each call, so the folder chosen in the dialog is not carried
        /// to later calls made through this overload.
        /// </summary>
        public static void ToTarget(StorageMain storage, string dlgHeaderText)
        {
            SetupExport setupExport = new SetupExport();
            ToTarget(storage, dlgHeaderText, setupExport);
        }

        public static void ToTarget(StorageMain storage, string dlgHeaderText, SetupExport setupExport)
        {
            if (String.IsNullOrEmpty(dlgHeaderText)) dlgHeaderText = "Export dat";
            StorageDataValueInfo[] rootDevices = null;

            // Returns without exporting if the selection dialog is not confirmed. The flags allow
            // many patients and many devices to be chosen, and rootDevices receives the chosen
            // nodes.
            if (!storage.ViewerDetails.SelectItems(dlgHeaderText, Constants.EnumSelectLevelType.PatientMany | Constants.EnumSelectLevelType.DeviceMany, ref rootDevices)) return;

            NavigatePath navigatePath = new NavigatePath();
            navigatePath.NewFolderButtonEnable = true;
            navigatePath.HeaderText = "Nastaveni cesty pro export dat";
            navigatePath.DirPath = setupExport.lastExportDir;
            if (navigatePath.Select() != DialogResult.OK) return;
            

            // Written back so a caller that reuses the same setupExport opens the next folder
            // dialog in this folder.
            setupExport.lastExportDir = navigatePath.DirPath;

            ExportParams exportParams;
            LoadSaveUpdateProgress loadSaveUpdateProgress;
            {
                ExportParams exportParamsCsv = new ExportParams();
                #region For CSV
                exportParamsCsv.separator = ";";
                #endregion
                exportParams = exportParamsCsv;
            }
            loadSaveUpdateProgress = new LoadSaveUpdateProgress();


            foreach (var rootDevice in rootDevices)
            {
                // Collects the Device nodes under each selected node. A selection with no devices
                // is skipped.
                var devices = storage.SearchByLINQ(rootDevice.value.dataNode, DataNodeBase.EnumType.Device, null, StorageMain.EnumSearchByLINQParams.None);
                if (devices == null || devices.Length == 0) continue;

                foreach (var device in devices)
                {
                    // dir is reset from the chosen folder for each device, because the steps below
                    // keep extending it.
                    string dir = navigatePath.DirPath.Trim();
                    // The device's items are loaded with a progress display before its Value is
                    // read. The refreshed Value is then stored back into the search result.
                    loadSaveUpdateProgress.LoadSaveUpdate(LoadSaveUpdateProgress.EnumActionProcessed.Load, device.value.dataNode, "Nacitani dat", device.value.dataValue.Name, device.value.dataNode.Items);
                    device.value.dataValue = device.value.dataNode.Value;

                    DataValueInfoDevice deviceVal = (DataValueInfoDevice)device.value.dataNode.Value;
                    MeasureData measureData = new MeasureData();
                    measureData.FromDevice(deviceVal);
                    measureData.ActualSet(0);

                    StringBuilder dirInfoBuilder = new StringBuilder();

                    dirInfoBuilder.Append("Patient-");
                    // The patient is found by walking up the device's node path to the Patient
                    // node.
                    DataValueInfoPatient dataValuePatient = (DataValueInfoPatient)device.GetPathNodeType(DataNodeBase.EnumType.Patient).dataValue;
                    InfoGroup infoGroupPatient = dataValuePatient.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);
                    dirInfoBuilder.Append(Opravy.GetNameFirst(infoGroupPatient));
                    dirInfoBuilder.Append(" ");
                    dirInfoBuilder.Append(Opravy.GetNameLast(infoGroupPatient));
                    dirInfoBuilder.Append(" ");
                    

                    // A missing Note, a failing lookup or a failing cast is swallowed, and the
                    // folder name then simply has no note. For example, first name A, last name B
                    // and note x give "Patient-A B  (x)" with two spaces before the bracket.
                    // Without a note the trailing space is trimmed, giving "Patient-A B".
                    try
                    {
                        var itemNote = infoGroupPatient.Items.Get(ConstantItems.Patient.InfoGroups.BasicItems.Note);
                        if (itemNote != null)
                            dirInfoBuilder.Append(" (").Append(infoGroupPatient.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.Note).Value).Append(")");
                    }
                    catch { }


                    dir = Path.Combine(dir, dirInfoBuilder.ToString().Trim());
                    Dirs.CreateIfNotExist(dir);
                    // Empties the builder so it can be reused for the device folder name.
                    dirInfoBuilder.Remove(0, dirInfoBuilder.Length);
                    dirInfoBuilder.Append("Device-").Append(deviceVal.Name);

                    InfoGroup infGroup = deviceVal.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);
                    // Any failure while adding the device note is likewise ignored, so the note is
                    // optional in the name.
                    try
                    {var itemNote = infGroup.Items.Get(ConstantItems.Device.InfoGroups.BasicItems.Note);
                        if (itemNote != null)
                            dirInfoBuilder.Append(" (").Append(infGroup.Items.Get<DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.BasicItems.Note).Value).Append(")");
                    }
                    catch
                    { }
                    // Gives names of the form "Device-Name (note) [time]", with the time formatted
                    // by TimeUtil01.
                    dirInfoBuilder.Append(" [").Append(TimeUtil01.DateTimeToString(deviceVal.DateTime)).Append("]");
                    dir = Path.Combine(dir, dirInfoBuilder.ToString().Trim());
                    Dirs.CreateIfNotExist(dir);

                    // dir2 and dir3 keep the parent paths, because dir is overwritten for every
                    // data set and data list.
                    string dir2 = dir;
                    foreach (var dataSet in deviceVal.Items.All)
                    {
                        dir = Path.Combine(dir2, "DataSet-" + dataSet.Name);
                        Dirs.CreateIfNotExist(dir);

                        string dir3 = dir;
                        foreach (var dataList in dataSet.Items.All)
                        {

                            dir = Path.Combine(dir3, "DataList-" + dataList.Name);
                            Dirs.CreateIfNotExist(dir);


                            // Only DataValueMatrix2DByte items are written; other item types in
                            // the list produce no file.
                            foreach (DataValueMatrix2DByte matrix in dataList.ItemsAllBase.OfType<DataValueMatrix2DByte>())
                            {

                                StringBuilder sb = new StringBuilder();
                                // The file is overwritten rather than appended to and is written
                                // in the system default encoding.
                                using (TextWriter tw = new StreamWriter(Path.Combine(dir, "Matrix-" + matrix.Name + ".csv"), false, Encoding.Default))
                                {
                                    // Each Y index becomes one line holding the values across X,
                                    // read from Values[x, y]. A matrix with SizeX 3 and SizeY 2
                                    // gives two lines such as "1,2,3".
                                    for (int indexY = 0; indexY < matrix.SizeY; indexY++)
                                    {
                                        sb.Clear();
                                        for (int indexX = 0; indexX < matrix.SizeX; indexX++)
                                        {
                                            sb.Append(matrix.Values[indexX, indexY]).Append(",");
                                        }
                                        // Drops the trailing comma. If SizeX is 0 the builder is
                                        // empty, and Remove with a start index of -1 throws
                                        // ArgumentOutOfRangeException.
                                        sb.Remove(sb.Length - 1, 1);
                                        tw.WriteLine(sb.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shown only after every selected node has been processed. An exception thrown earlier
            // ends the export without this message.
            MessageBox.Show("Export dokončen!", "Export");
        }
    }
}
