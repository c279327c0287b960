/*
 * Runs through the MatlabMain API from the console: it starts the storage with a config folder,
 * lists the patients, activates the first, selects its devices (optionally by name), and for each
 * device prints every set/list/data name with a short form of its value. Calls run in a fixed
 * order: Start, the index base, the patient, then each device activated before its sets are read.
 */
using System;
using UniversalStorage.MatlabV1;

namespace MatlabExample
{
    /// <summary>
    /// What a MATLAB script does with the storage:
    ///   MatlabExample [configFolder [deviceName]]
    /// The storage's setup is in <exe folder>\Setup\<configFolder>\UniversalStorage, its data folder is set there (XmlDatabaseDir).
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string dirConfig = args.Length > 0 ? args[0] : "Default";
            string deviceName = args.Length > 1 ? args[1] : null;

            MatlabMain.ShowExceptions = false;
            MatlabMain.Start(dirConfig);
            // Indices from here on start at 1, which is why the loops below run from 1 to the
            // count.
            MatlabMain.IndexSetFrom(1);

            double patients = MatlabMain.PatientPreGetCount();
            Console.WriteLine("Patients: " + patients);
            for (int i = 1; i <= patients; i++)
            {
                MatlabMain.InfoPatient patient = MatlabMain.PatientPreGetInfo(i);
                Console.WriteLine("  " + i + ": " + patient.nameFirst + " " + patient.nameLast);
            }

            // Stops when there is no patient or the first cannot be activated; the devices below
            // belong to that active patient.
            if (patients < 1 || !MatlabMain.PatientSetActive(1))
                return;

            double devices = MatlabMain.DeviceSelectByName(deviceName);
            Console.WriteLine("Devices" + (deviceName == null ? "" : " '" + deviceName + "'") + " of patient 1: " + devices);
            for (int d = 1; d <= devices; d++)
            {
                MatlabMain.InfoDevice device = MatlabMain.DeviceGetInfo(d);
                Console.WriteLine("  " + d + ": " + device.name + " " + device.time + " " + device.note);

                MatlabMain.DeviceSetActive(d);
                // A null name array is treated as empty, so a set or list without entries prints
                // nothing.
                foreach (string set in MatlabMain.SetGetNames() ?? new string[0])
                    foreach (string list in MatlabMain.ListGetNames(set) ?? new string[0])
                        foreach (string data in MatlabMain.DataGetNames(set, list) ?? new string[0])
                            Console.WriteLine("    " + set + "/" + list + "/" + data + " = " + Show(MatlabMain.DataGetValue(set, list, data)));
            }
        }

        static string Show(object value)
        {
            // Arrays are shown by size only, a two-dimensional one as rows by columns; the label
            // says double whatever the element type.
            Array array = value as Array;
            if (array == null)
                return value == null ? "(none)" : value.ToString();
            if (array.Rank == 2)
                return "double[" + array.GetLength(0) + "," + array.GetLength(1) + "]";
            return "double[" + array.Length + "]";
        }
    }
}
