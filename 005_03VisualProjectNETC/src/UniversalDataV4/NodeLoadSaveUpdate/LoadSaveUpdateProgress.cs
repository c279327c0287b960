/*
 * Runs a node's Load, Save or Update on a background thread while the calling thread shows a
 * progress dialog and polls every 100 ms. The node's progress event writes the processed count
 * into a shared field, and the loop copies it into the dialog's bar, label and time estimate. The
 * loop ends when that count reaches int.MaxValue, when the worker thread has stopped or when the
 * user presses stop. After the loop the worker is joined, the handler detached and the dialog
 * closed.
 */
using System;
using System.Linq;

using System.Threading;

using System.Windows;
using System.Windows.Controls;

using UniversalDataV4.DataStore;
using EvtaDor.DialogsSimple;
using XUtils.Time;

using UniversalDataV4.Node;

using System.Windows.Forms;

namespace UniversalDataV4.NodeLoadSaveUpdate
{
    public class LoadSaveUpdateProgress
    {
        public enum EnumActionProcessed
        {
            Load,
            Save,
            Update
        }

        public Window Owner { get; set; }

        private EnumActionProcessed actionProcessed;
        private int itemProcessedActual;
        DataNodeBase dataNode;
        /// <summary>
        /// Blocks until the action finishes or is stopped; pocet is the expected total number of
        /// items and sets the progress range.
        /// </summary>
        public void LoadSaveUpdate(EnumActionProcessed actionProcessedIn, DataNodeBase dataNodeIn, string text, string name, int pocet)
        {
            actionProcessed = actionProcessedIn;
            dataNode = dataNodeIn;

            // e.g. pocet 2500 gives a step of 25, while pocet 50 gives 0, which is raised to 1.
            int step = pocet / 100;
            if (step < 1)
            {
                step = 1;
            }

            dataNode.Step = step;

            DateTime timeStart = DateTime.Now;
            DlgProgressActivity dlg = new DlgProgressActivity();
            dlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            dlg.Title = text;
            dlg.LabelName = text + " '" + name + "'";

            dlg.Topmost = true;

            dlg.ProgressStateMin = 0;
            dlg.ProgressStateMax = (uint)pocet;

            dlg.Owner = Owner;
            dlg.Show();

            // Subscribed before the worker starts, so progress raised from its first item reaches
            // OnProgress.
            dataNode.OnEventProgress += OnProgress;

            Thread threadExp = new Thread(DeviceThreadExport);
            threadExp.IsBackground = true;

            threadExp.Start();

            itemProcessedActual = 0;
            // int.MaxValue serves as a finish marker that the node can report through the progress
            // event.
            while (itemProcessedActual != int.MaxValue)
            {
                // Pumps pending messages so the dialog stays responsive while this thread waits.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);

                if (itemProcessedActual == int.MaxValue)
                {
                    break;
                }
                dlg.ProgressStateAktual = (uint)itemProcessedActual;
                dlg.LabelState = "Polozka: " + itemProcessedActual.ToString() + " z " + pocet + "     " + ((float)itemProcessedActual / pocet * 100).ToString("F2") + " %";

                try
                {
                    TimeSpan tsAction = DateTime.Now - timeStart;
                    // Projects the total time as elapsed / done × total, e.g. 30 s for 250 of 1000
                    // items gives 120 s. With 0 done the division yields infinity or NaN, which
                    // FromSeconds rejects, so the catch shows placeholders.
                    TimeSpan tsEval = TimeSpan.FromSeconds(tsAction.TotalSeconds / itemProcessedActual * pocet);
                    dlg.LabelTime = "Cas " + TimeUtil01.TimeSpanToString(tsAction, TimeUtil01.EnumTimeSpanFormat.dd_Dni__hh_Hod__mm_Min__ss_Sek, TimeUtil01.EnumDateTimeLang.Cz) + " z " + TimeUtil01.TimeSpanToString(tsEval, TimeUtil01.EnumTimeSpanFormat.dd_Dni__hh_Hod__mm_Min__ss_Sek, TimeUtil01.EnumDateTimeLang.Cz);
                }
                catch
                {
                    dlg.LabelTime = "Cas ... z ... ";
                }

                // Leaves the loop once the worker thread has ended, even if no finish marker was
                // reported.
                if ((threadExp.ThreadState & ThreadState.Stopped) != 0)
                {
                    break;
                }

                if (dlg.StopSignal)
                {
                    // Only asks the node to stop; Join below still waits until the worker returns.
                    dataNode.Stop = true;
                    break;
                }
            }

            // Waits for the worker before detaching the handler, so no progress arrives for a
            // dialog that is already closed.
            threadExp.Join();
            threadExp = null;

            dataNode.OnEventProgress -= OnProgress;
            dlg.Close();
        }

        /// <summary>
        /// Runs on whichever thread raises the node's event; the value is only stored here and
        /// shown on the next poll.
        /// </summary>
        void OnProgress(int item)
        {
            itemProcessedActual = item;
        }
        /// <summary>
        /// Worker thread body: dispatches the chosen action to the node.
        /// </summary>
        void DeviceThreadExport()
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
