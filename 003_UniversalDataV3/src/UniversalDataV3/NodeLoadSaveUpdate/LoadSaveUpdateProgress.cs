/*
 * Runs a data node's Load, Save or Update on a background thread while the calling thread shows a
 * progress dialog and polls it every 100 ms. The node reports progress through OnEventProgress
 * into a shared counter, which drives the bar, percentage and time estimate. The loop ends when
 * the counter reaches Int32.MaxValue, the worker thread stops, or the dialog signals stop. The
 * thread is then joined, the handler removed and the dialog closed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Threading;

using UniversalDataV3.Node;
using EvtaDor.DialogsSimple;
using XUtils.Time;

namespace UniversalDataV3.NodeLoadSaveUpdate
{
    public class LoadSaveUpdateProgress
    {
        public System.Windows.Window Owner { get; set; }
        public enum EnumActionProcessed { Load, Save, Update }
        private EnumActionProcessed actionProcessed = EnumActionProcessed.Load;

        private int itemProcessedActual = 0;

        private DataNodeBase dataNode = null;

        /// <summary>
        /// Provadeni Load Save Update pres Node
        /// </summary>
        /// <param name="actionProcessedIn"></param>
        /// <param name="dataNodeIn"></param>
        /// <param name="text"></param>
        /// <param name="name"></param>
        /// <param name="pocet"></param>
        public void LoadSaveUpdate(EnumActionProcessed actionProcessedIn, DataNodeBase dataNodeIn, string text, string name, int pocet)
        {
            actionProcessed = actionProcessedIn;

            dataNode = dataNodeIn;
            // The progress step is one percent of the item count, but at least 1: 250 items give a
            // step of 2, and 50 items give 0, which is raised to 1.
            int step = pocet / 100;
            if (step < 1) step = 1;
            dataNode.Step = step;

            DateTime startTime = DateTime.Now;

            DlgProgressActivity dlgProgressActivity = new DlgProgressActivity();
            dlgProgressActivity.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlgProgressActivity.Title = text;
            dlgProgressActivity.LabelName = text + " '" + name + "'";

            dlgProgressActivity.Topmost = true;
            dlgProgressActivity.ProgressStateMin = 0;
            dlgProgressActivity.ProgressStateMax = (uint)pocet;
            dlgProgressActivity.Owner = Owner;
            dlgProgressActivity.Show();

            // Subscribed before the worker starts, so OnProgress runs on the worker thread and
            // writes itemProcessedActual, which this loop reads.
            dataNode.OnEventProgress += OnProgress;

            Thread threadDeviceExport = new Thread(DeviceThreadExport);
            // A background thread does not keep the process alive if the application exits during
            // the operation.
            threadDeviceExport.IsBackground = true;
            threadDeviceExport.Start();

            itemProcessedActual = 0;
            while (itemProcessedActual != Int32.MaxValue)
            {
                // Processes pending window messages so the dialog stays responsive while this
                // method keeps the calling thread busy.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);

                // Stop
                if (itemProcessedActual == Int32.MaxValue) break;

                dlgProgressActivity.ProgressStateAktual = (uint)itemProcessedActual;
                dlgProgressActivity.LabelState = "Polozka: " + itemProcessedActual.ToString() + " z " + pocet + "     " + ((float)itemProcessedActual / ((float)pocet) * 100).ToString("F2") + " %";

                // Nastaveni casu
                try
                {
                    TimeSpan timeInterval = DateTime.Now - startTime;
                    // The estimated total scales elapsed time by pocet over items done: 30 s for
                    // 100 of 400 items gives 120 s. With 0 items done, the division yields
                    // infinity or NaN, TimeSpan.FromSeconds throws, and the catch shows
                    // placeholders.
                    TimeSpan pocatekInfoDlg = TimeSpan.FromSeconds((timeInterval.TotalSeconds / itemProcessedActual) * pocet);

                    dlgProgressActivity.LabelTime = "Cas " + TimeUtil01.TimeToStringHourMinSec(timeInterval) + " z " + TimeUtil01.TimeToStringHourMinSec(pocatekInfoDlg);
                }
                catch
                {
                    dlgProgressActivity.LabelTime = "Cas ... z ... ";
                }

                // Konec vlakna
                if (threadDeviceExport.ThreadState == ThreadState.Stopped) break;

                if (dlgProgressActivity.StopSignal == true)
                {
                    // Asks the node to stop; the loop then exits, and Join below waits for the
                    // worker to return.
                    dataNode.Stop = true;

                    break;
                }
            }
            threadDeviceExport.Join();
            threadDeviceExport = null;

            // Removed only after Join, once the worker has finished and can raise no more progress
            // events for this call.
            dataNode.OnEventProgress -= OnProgress;

            dlgProgressActivity.Close();
        }

        // Zobrazeni informace o prubehu prace
        private void OnProgress(int item)
        {
            itemProcessedActual = item;
        }

        // Vlakno pro akci, ktere se predava uzel dat
        private void DeviceThreadExport()
        {
            switch (actionProcessed)
            {
                case EnumActionProcessed.Load:
                    dataNode.Load();
                    break;
                case EnumActionProcessed.Save:
                    dataNode.Save();
                    break;
                case EnumActionProcessed.Update:
                    dataNode.Update();
                    break;
            }
        }
    }
}
