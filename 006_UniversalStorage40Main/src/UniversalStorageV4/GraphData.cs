/*
 * Shows a device's recorded motion sensor data as an offline graph. It reads the device's first
 * set and picks 3D point series named Accel, Gyro and Mag from each list named "AGM". Point3D
 * turns each series into three graph lines (X, Y, Z), sharing one color counter passed by ref,
 * while Show tracks the longest series. Show then creates the graph items and initializes the
 * offline graph with the device name and that length. It pumps the WPF dispatcher and only then
 * loads the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace UniversalStorageV4
{
    public class GraphData
    {
        public static void Show(UniversalDataV4.Values.DataValueExtBase dataValueExtBase)
        {
            // The cast throws InvalidCastException if the value is not a DataValueInfoDevice.
            UniversalDataV4.ValuesInfos.DataValueInfoDevice dataValueInfoDevice = (UniversalDataV4.ValuesInfos.DataValueInfoDevice)dataValueExtBase;

            // Only the first set of the device is graphed; any further sets are ignored.
            UniversalDataV4.ValuesInfos.DataValueInfoSet dataValueInfoSet = dataValueInfoDevice.Items[0];
            List<EvtaDor.Graph.VersionV2.GraphSimpleItem> graphSimpleItems = new List<EvtaDor.Graph.VersionV2.GraphSimpleItem>();
            int colorNum = 0;
            int valueCountMax = 0;

            foreach (UniversalDataV4.ValuesInfos.DataValueInfoList dataValueInfoList in dataValueInfoSet.Items.All)
            {
                // Lists with other names are skipped, and several "AGM" lists would each add their
                // own lines.
                if (dataValueInfoList.Name == "AGM")
                {
                    UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble aGMAccel = dataValueInfoList.Items.Get<UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble>("Accel");
                    UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble aGMGyro = dataValueInfoList.Items.Get<UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble>("Gyro");
                    UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble aGMMag = dataValueInfoList.Items.Get<UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble>("Mag");

                    if (aGMAccel != null && aGMAccel.ValueCount > 0)
                    {
                        // Fixed axis ranges are used: plus or minus 15 for Accel, and plus or
                        // minus 200 for Gyro and Mag.
                        graphSimpleItems.AddRange(Point3D(aGMAccel, "Accel", ref colorNum, -15.0, 15.0));

                        // Keeps the longest series; for example, Accel with 500 values and Gyro
                        // with 800 leaves 800.
                        if (valueCountMax == 0 || valueCountMax < aGMAccel.ValueCount)
                        { valueCountMax = aGMAccel.ValueCount; }
                    }

                    if (aGMGyro != null && aGMGyro.ValueCount > 0)
                    {
                        graphSimpleItems.AddRange(Point3D(aGMGyro, "Gyro", ref colorNum, -200, 200));

                        if (valueCountMax == 0 || valueCountMax < aGMGyro.ValueCount)
                        { valueCountMax = aGMGyro.ValueCount; }
                    }

                    if (aGMMag != null && aGMMag.ValueCount > 0)
                    {
                        graphSimpleItems.AddRange(Point3D(aGMMag, "Mag", ref colorNum, -200, 200));

                        if (valueCountMax == 0 || valueCountMax < aGMMag.ValueCount)
                        { valueCountMax = aGMMag.ValueCount; }
                    }
                }
            }

            EvtaDor.Graph.VersionV2.GraphSimpleUtils.GraphCreateItems(graphSimpleItems.ToArray());

            // The graph length is valueCountMax, which stays 0 when no AGM series has values.
            EvtaDor.Graph.VersionV2.GraphSimpleUtils.GraphOffLineInit(null, dataValueInfoDevice.Name, valueCountMax);

            // Invoking an empty delegate at Background priority 100 times lets pending
            // higher-priority dispatcher work run before the data is loaded.
            for (int i = 0; i < 100; i++)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
            }

            EvtaDor.Graph.VersionV2.GraphSimpleUtils.GraphOffLineData();
        }

        /// <summary>
        /// Each call consumes three color indexes, so starting at 0, Accel takes 0 to 2 and Gyro
        /// takes 3 to 5. The lines get their values lazily through FetchValueExt, and an index past
        /// the end of a series yields 0.0. Shorter series are therefore padded with zeros up to the
        /// graph length.
        /// </summary>
        private static EvtaDor.Graph.VersionV2.GraphSimpleItem[] Point3D(UniversalDataV4.ValuesItems.DataValueItemsNumberPoint3DDouble points, string itemName, ref int colorNum, double rangeMin, double rangeMax)
        {
            EvtaDor.Graph.VersionV2.GraphSimpleItem[] temp = new EvtaDor.Graph.VersionV2.GraphSimpleItem[]
            {
                new EvtaDor.Graph.VersionV2.GraphSimpleItem() { Name = itemName + ".X", PenColor = EvtaDor.Graph.VersionV2.GraphSimpleUtils.GetColor(colorNum++), ValueMin = rangeMin, ValueMax = rangeMax },
                new EvtaDor.Graph.VersionV2.GraphSimpleItem() { Name = itemName + ".Y", PenColor = EvtaDor.Graph.VersionV2.GraphSimpleUtils.GetColor(colorNum++), ValueMin = rangeMin, ValueMax = rangeMax },
                new EvtaDor.Graph.VersionV2.GraphSimpleItem() { Name = itemName + ".Z", PenColor = EvtaDor.Graph.VersionV2.GraphSimpleUtils.GetColor(colorNum++), ValueMin = rangeMin, ValueMax = rangeMax },
            };

            // The delegates capture points and read it by index whenever the graph fetches a
            // value.
            temp[0].FetchValueExt += delegate(int i) { return points == null || points.ValueCount <= i ? 0.0 : points.Values[i].valueX; };
            temp[1].FetchValueExt += delegate(int i) { return points == null || points.ValueCount <= i ? 0.0 : points.Values[i].valueY; };
            temp[2].FetchValueExt += delegate(int i) { return points == null || points.ValueCount <= i ? 0.0 : points.Values[i].valueZ; };

            return temp;
        }
    }
}
