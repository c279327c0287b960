/*
 * Base class for a WPF task module that the framework drives through IModuleTask. Application
 * events such as create, init, close, keys, mouse, buttons, resizes and dropped files are passed
 * to protected virtual TaskOn… hooks that a derived task overrides. User and internal actions go
 * through TaskAction, a goto-based state machine that moves TaskStateActual between Ready, Run,
 * Stop and Finish, and lets the EnumTaskOnReturn flags of each hook choose the next step. A
 * DispatcherTimer, started during init, advances the task clock, redraws InfoLabel from the
 * infoItems list and calls TaskOnTimer. The setup object S is loaded during create and edited in a
 * tabbed dialog, while level, score and MeasureData feed level adaptation and the results sent to
 * the server. Framework and StartUpParams must be supplied before the Created action, because
 * create reads iFramework, taskEntry and the task's Name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using FrameworkClasses.Common;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.Utils;
using FrameworkClasses.Config;
using FrameworkClasses.Main;
using UniversalDataV4.Constants;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Items;
using UniversalDataV4.Measure;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.ValuesOthers;
using EvtaDor.DialogsSimple;
using XUtils.Graphics;
using XUtils.Setup;
using XUtils.Xml;
using XUtils.Delegates;

namespace FrameworkClasses.TaskBase
{
    /// <summary>
    /// S is the setup type held by taskSetup and P the startup parameter type; P needs a
    /// parameterless constructor for the static taskParam initializer.
    /// </summary>
    public class TaskClassBase<S,P> : IModuleTask where S : TaskSetupBase,new() where P: TaskParamsBase, new()
    {
        #region //  definice promennych --------------------------------------------------------------------
        /// <summary>
        /// Supplied by StartUpParams; its textPrefix is read by every text lookup, so Text,
        /// GetTextLanguage and TaskToCreate throw NullReferenceException while it is still null.
        /// </summary>
        public TaskEntry taskEntry = null;
        /// <summary>
        /// Set through the explicit Framework property; directories, setup location, the main
        /// window, user data and server calls all go through it.
        /// </summary>
        protected IFrameworkTask iFramework = null;
        /// <summary>
        /// Derived code sets this to true to wait for a layout pass; LayoutUpdated sets it back to
        /// false on the next LayoutUpdated event from any subscribed grid.
        /// </summary>
        protected bool waitForLayoutUpdated = false;

        // definice objektu v aplikacnim designu --------------------------
        protected Grid TaskGridGlobal = null;
        /// <summary>
        /// Assigned by the framework through MainLabel; while it is null, InfoItemsUpdate returns
        /// without drawing anything.
        /// </summary>
        protected TextBlock InfoLabel = null;

        // definice Canvas, jejich parametru, Image v Canvasu, atd  --------------------------
        protected Dictionary<EnumNumber, TaskGUIItem> taskGUIItems = new Dictionary<EnumNumber, TaskGUIItem>()
        {
            { EnumNumber.First, new TaskGUIItem() { number = EnumNumber.First, guiItem = EnumGUIItem.Canvas } },
        };

        // Popis ulohy - vstupne parametry, ktere se nemeni behem programu  --------------------------
        protected Dictionary<EnumTaskDescItem, object> taskDescItems = new Dictionary<EnumTaskDescItem, object>();

        // definice polozek v InfoLabel -------------------------------
        #region //  definice polozek v InfoLabel ---------------------------------------------------------------

        // Predefinovany globalni text v InfoLabel -------------------------------
        protected InfoItemGener<string> infoItemTextGlobal = new InfoItemGener<string>();

        // Hodnoty v InfoLabel----------------------------------------
        protected InfoItemEnumToString<TaskConstants.EnumTaskState> infoItemState = new InfoItemEnumToString<TaskConstants.EnumTaskState>()
        { Name = string.Empty,
            keysValues = new Dictionary<TaskConstants.EnumTaskState, string>()
                    { { TaskConstants.EnumTaskState.None, "None" },
                      { TaskConstants.EnumTaskState.Init, "Init" },
                      { TaskConstants.EnumTaskState.Ready, "Ready" },
                      { TaskConstants.EnumTaskState.Run, "Running" },
                      { TaskConstants.EnumTaskState.Stop, "Stop" },
                      { TaskConstants.EnumTaskState.Finish, "Finished" },
            }
        };

        /// <summary>
        /// Level shown in the label and used by level adaptation; TaskToInit resets any value
        /// outside 1..9 to 1, and the level helpers keep it within that range.
        /// </summary>
        protected InfoItemGener<int> infoItemLevel = new InfoItemGener<int>();
        /// <summary>
        /// Compared with urovenDownMez and urovenUpMez in LevelAutoUpdate, and labelled there as a
        /// percentage.
        /// </summary>
        protected InfoItemGener<int> infoItemScore = new InfoItemGener<int>();
        /// <summary>
        /// Its value is copied from timeOfTask.TimeElapsed on each label refresh when
        /// InfoItemsDefault contains the Time flag.
        /// </summary>
        protected InfoItemTime infoItemTime = new InfoItemTime();
        /// <summary>
        /// Filled from the patient storage by DBSelectPatient and by a successful
        /// DBSelectDeviceToLoad.
        /// </summary>
        protected InfoItemGener<string> infoItemPatient = new InfoItemGener<string>();
        protected InfoItemGener<string> infoItemTitle = new InfoItemGener<string>();
        /// <summary>
        /// Refreshed from MeasureData.TimeStart on each label refresh when the DateTime flag is
        /// set.
        /// </summary>
        protected InfoItemGener<DateTime> infoItemDateTime = new InfoItemGener<DateTime>();
        protected InfoItemGener<string> infoItemTask = new InfoItemGener<string>();
        /// <summary>
        /// Ordered list drawn by InfoItemsUpdate; each InfoItemsAdd call rebuilds it from scratch.
        /// </summary>
        protected List<InfoItemBase> infoItems = new List<InfoItemBase>();
        /// <summary>
        /// Reused buffer, cleared before the "Name: value" text of each item is composed.
        /// </summary>
        StringBuilder sbInfoText = new StringBuilder();

        #endregion

        // definice polozek ovladani v panelu Obsluhy -------------------------------
        #region //  definice polozek ovladani v panelu Obsluhy ---------------------------------------------------------------

        protected List<string[]> controlButtons = new List<string[]>();

        #endregion

        // Citace casu  --------------------------
        protected TimeTask timeOfTask = new TimeTask();
        /// <summary>
        /// Created with the parameterless constructor, so it ticks on the dispatcher of the thread
        /// that built the task, and TimerOnTick may touch WPF controls directly. In this class it
        /// is started only by TaskToInit and TimerSpeed.
        /// </summary>
        protected DispatcherTimer timer = new DispatcherTimer();

        // definice promenne konfigurace  --------------------------
        protected List<TabControlItemInfo> tabConfigInfos = null;
        /// <summary>
        /// Replaced with a new dialog on every UserConfiguration call.
        /// </summary>
        DlgSimpleTabsUtils dlgTaskConfig = null;
        /// <summary>
        /// Holds the S instance; TaskToCreate sets FilePath, FileName and LocationType before the
        /// first load.
        /// </summary>
        protected SetupWrapper<S> taskSetup = new SetupWrapper<S>(false);
        /// <summary>
        /// Score thresholds for LevelAutoUpdate: with the defaults, a score below 30 lowers the
        /// level, above 70 raises it, and 30 through 70 keeps it.
        /// </summary>
        public int urovenDownMez = 30;
        public int urovenUpMez = 70;

        // definice pomocnych dat ----------------------------
        protected MeasureData measureData = null;

        /// <summary>
        /// Static, so one value is shared by every instance of the same closed type
        /// TaskClassBase&lt;S,P&gt;; each StartUpParams call overwrites it.
        /// </summary>
        public static P taskParam = new P();

        #endregion //  definice promennych --------------------------------------------------------------------

        #region  // neverejne funkce --------------------------------------------------------------------
        /// <summary>
        /// Only the interval and the tick handler are set here; the timer stays stopped until init
        /// or TimerSpeed starts it.
        /// </summary>
        public TaskClassBase()
        {
            timer.Interval = TimeSpan.FromMilliseconds(TaskConstants.TimerDefaultSpeed);
            timer.Tick += TimerOnTick;
        }
        // Vola framework  -------------------------------------
        #region //  ------- Vola framework --------------------------------------- 
        void IModuleTask.StartUpParams(TaskEntry taskEntryIn)
        {
            this.taskEntry = taskEntryIn;
            // The cast throws InvalidCastException when the entry carries parameters of a type
            // other than P.
            taskParam = (P)(taskEntryIn.taskParam);


        }

        /// <summary>
        /// Must be set before the Created action arrives, since TaskToCreate asks the framework for
        /// the setup directory and location type.
        /// </summary>
        IFrameworkTask IModuleTask.Framework { set { this.iFramework = value; } }

        /// <summary>
        /// Reads straight from the framework, so it throws NullReferenceException until Framework
        /// has been set.
        /// </summary>
        public SetupMonitor SetupMonitorActual { get { return iFramework.SetupMonitor; } }

        protected string Text(string textKey)
        {
            // Looks up a localized text by key, scoped by the task's Name and the entry's text
            // prefix, in NNN mode, whereas GetTextLanguage and the create-time labels use
            // KeyInBrackes mode.
            return FrameworkCommon.GetText(textKey, TaskDescItemGet(EnumTaskDescItem.Name).ToString(), taskEntry.textPrefix, null, FrameworkCommon.EnumGetText.NNN);
        }

        #endregion

        // Vola aplikace -------------------------------------
        #region //  ------- Vola aplikace -------------------------------------- 

        void IModuleTask.AppMainAction(FrameworkConstants.EnumAppAction appAction)
        {
            // Only Created, Init and Close are handled; any other application action does nothing
            // here.
            switch (appAction)
            {
                case FrameworkConstants.EnumAppAction.Created:
                    TaskToCreate();
                    break;
                case FrameworkConstants.EnumAppAction.Init:
                    TaskToInit();
                    break;
                case FrameworkConstants.EnumAppAction.Close:
                    TaskToClose();
                    break;
            }
        }

        void IModuleTask.AppKey(FrameworkConstants.EnumKeyAction action, Key key)
        {
            // The bool returned by Keys is discarded.
            Keys(action, key);
        }

        void IModuleTask.AppSizeChange(FrameworkConstants.EnumSizeChange item)
        {
            // Resizes are ignored until the framework has supplied the task grid.
            if (TaskGridGlobal != null)
            {
                if (item == FrameworkConstants.EnumSizeChange.App || item == FrameworkConstants.EnumSizeChange.TaskSpace)
                {
                    // Compares by declaration order of EnumTaskState, so only states declared at
                    // or after Stop get a resize callback; TaskToInit calls TaskOnSizeChange on
                    // its own.
                    if (TaskStateActual >= TaskConstants.EnumTaskState.Stop)
                    {
                        TaskOnSizeChange();
                    }
                }
            }
        }

         void IModuleTask.AppMouseCanvasPosition(FrameworkConstants.EnumMouseAction mouseAction, Point position, EnumNumber number)
        {
            // The mouse and wheel handlers pass their arguments to the derived hooks unchanged,
            // together with the EnumNumber of the GUI item concerned.
            TaskOnCanvasMousePosition(mouseAction, position, number);
        }

         void IModuleTask.AppMouseCanvasWheel(FrameworkConstants.EnumMouseAction mouseAction, int delta, EnumNumber number)
        {
            TaskOnCanvasMouseWheel(mouseAction, delta, number);
        }

         void IModuleTask.AppMouseGridPosition(FrameworkConstants.EnumMouseAction mouseAction, int col, int row, EnumNumber number)
        {
            TaskOnGridMousePosition(mouseAction, col, row, number);
        }

        void IModuleTask.AppButton(string buttonName)
        {
            // Names are matched exactly and case-sensitively; Camera and Help have no base action.
            switch (buttonName)
            {
                case "Start":
                    // Start, Next and Stop go through TaskAction and therefore follow the current
                    // state: Next does nothing unless the task is running, and Stop does nothing
                    // once it is stopped.
                    TaskAction(TaskConstants.EnumTaskAction.UsrStart);
                    break;
                case "Next":
                    TaskAction(TaskConstants.EnumTaskAction.UsrNext);
                    break;
                case "Stop":
                    TaskAction(TaskConstants.EnumTaskAction.UsrStop);
                    break;
                case "Camera":
                    break;
                case "Help":
                    break;
                case "LevelMinus":
                    // The level buttons step the level at once, without the confirmation box that
                    // LevelAutoUpdate shows, and do not save the setup.
                    LevelSetUpDown(false);
                    break;
                case "LevelPlus":
                    LevelSetUpDown(true);
                    break;
                case "Settings":
                    UserConfiguration();
                    break;
                case "FullScr":
                    // Uses the same state test as AppSizeChange, so switching to full screen
                    // relayouts only in those states.
                    if (TaskStateActual >= TaskConstants.EnumTaskState.Stop)
                    {
                        TaskOnSizeChange();
                    }
                    break;
            }

            // Every button name, known or unknown, reaches the derived hook after the base
            // handling above.
            TaskOnUserButton(buttonName);
            

        }

        void IModuleTask.AppDropFile(FileInfo[] droppedFiles)
        {
            TaskOnDropFile(droppedFiles);
        }
        #endregion

        // Univerzalni vnitrni funkce pro stavy --------------------------------------------------------------------
        #region   // ------- Univerzalni vnitrni funkce pro stavy ---------------------------------------

        private void TaskToCreate()
        {
            // Create is set before TaskOnCreate, because ControlButtonsSet only appends rows while
            // in this state.
            TaskStateActual = TaskConstants.EnumTaskState.Create;

            // The hook runs first, and every line below reads the Name description item, so Name
            // must be present by now. TaskDescItemGet returns null for a missing key, and ToString
            // on that null throws.
            TaskOnCreate();

            // nastaveni textu pro Stav
            foreach (TaskConstants.EnumTaskState state in Enum.GetValues(typeof(TaskConstants.EnumTaskState)))
            {
                // Only states already present in keysValues get a localized text; any other enum
                // value is skipped.
                if (!infoItemState.keysValues.ContainsKey(state)) continue;
                // The key is "X1State" followed by the enum name, so Run looks up X1StateRun;
                // KeyInBrackes mode decides what is shown when the text is not found.
                infoItemState.keysValues[state] = FrameworkCommon.GetText("X1State" + state.ToString(), TaskDescItemGet(EnumTaskDescItem.Name).ToString(), taskEntry.textPrefix,null,FrameworkCommon.EnumGetText.KeyInBrackes);
            }

            // nastaveni textu pro InfoItemLevel
            infoItemLevel.Name = FrameworkCommon.GetText("X1Level", TaskDescItemGet(EnumTaskDescItem.Name).ToString(), taskEntry.textPrefix,null,FrameworkCommon.EnumGetText.KeyInBrackes);
            infoItemScore.Name = FrameworkCommon.GetText("X1Score", TaskDescItemGet(EnumTaskDescItem.Name).ToString(), taskEntry.textPrefix,null,FrameworkCommon.EnumGetText.KeyInBrackes);
            infoItemTime.Name = FrameworkCommon.GetText("X1Time", TaskDescItemGet(EnumTaskDescItem.Name).ToString(), taskEntry.textPrefix,null,FrameworkCommon.EnumGetText.KeyInBrackes);
            infoItemPatient.Name = FrameworkCommon.GetText("X1Patient", TaskDescItemGet(EnumTaskDescItem.Name).ToString(), taskEntry.textPrefix,null,FrameworkCommon.EnumGetText.KeyInBrackes);
            // The title comes from the task's own texts, while infoItemTask shows the raw Name
            // value.
            infoItemTitle.Value = GetTextLanguage("Title");
            infoItemTask.Value = TaskDescItemGet(EnumTaskDescItem.Name).ToString();

            // The setup file is kept per task, in a folder named after the task under the
            // framework's task-setup directory, with the file name SetupTaskBase. Path, name and
            // location must be set before TaskSetupLoad reads it.
            taskSetup.FilePath = Path.Combine(iFramework.GetDirSpecial(FrameworkConstants.EnumDirSpecial.AppTasksSetup), TaskDescItemGet(EnumTaskDescItem.Name).ToString());
            taskSetup.FileName = "SetupTaskBase";
            taskSetup.LocationType = iFramework.TaskSetupLocation;
            // Loads only once, because IsLoaded stays true after the first call.
            TaskSetupLoad();

            // A derived TaskOnCreate that already called InfoItemsAdd keeps its own layout;
            // otherwise only the default items chosen by InfoItemsDefault are listed.
            if (infoItems.Count == 0)
            {
                InfoItemsAdd(0, null);
            }

        }

        private void TaskToInit()
        {

            // A level of 0 or 12, for example, becomes 1; values from 1 to 9 are kept.
            if (infoItemLevel.Value < 1 || infoItemLevel.Value > 9)
            {
                infoItemLevel.Value = 1;
            }

            foreach (KeyValuePair<EnumNumber, TaskGUIItem> t in taskGUIItems)
            {
                // Only GUI items whose param includes LayoutUpdated get the handler that clears
                // waitForLayoutUpdated.
                if ((t.Value.param & EnumGUIItemsParams.LayoutUpdated) != 0)
                {
                    t.Value.grid.LayoutUpdated += LayoutUpdated;
                }
            }

            // Resets the interval to the default and starts the timer, so any speed set during
            // create is replaced here.
            TimerSpeed(TaskConstants.TimerDefaultSpeed);

            // The state is Init before the hooks below run, so they all see Init.
            TaskStateActual = TaskConstants.EnumTaskState.Init;

            // Hook order is init, layout, settings, then a level notification with None, which
            // lets the derived task apply the level kept above.
            TaskOnInit();
            TaskOnSizeChange();
            TaskOnSettingChange();
            TaskOnLevelChange(TaskConstants.EnumLevelChange.None);

            timer.Start();
        }

        public virtual void TaskToClose()
        {
            // TaskOnStop is called directly rather than through TaskToStop, so neither the state
            // nor timeOfTask is changed by this call; the state is set to Close right after.
            if (TaskStateActual != TaskConstants.EnumTaskState.Stop)
            {
                TaskOnStop(TaskConstants.EnumTaskAction.None);
            }

            TaskStateActual = TaskConstants.EnumTaskState.Close;

            TaskOnClose();

            // The timer stops after TaskOnClose, and the state ends at None.
            timer.Stop();

            TaskStateActual = TaskConstants.EnumTaskState.None;

        }

        private void LayoutUpdated(object sender, EventArgs e)
        {
            // One-shot flag: the first layout event after derived code sets it to true clears it,
            // and later events change nothing.
            if (waitForLayoutUpdated)
            {
                waitForLayoutUpdated = false;
            }
        }

        #endregion

        // Stav ulohy, force overloads,  --------------------------------------------------------------------
        #region   // ------- Stav ulohy ---------------------------------------

        protected TaskConstants.EnumTaskState TaskStateActual { get { return infoItemState.Value; } set { infoItemState.Value = value; } }

        /// <summary>
        /// Action dispatcher built on goto case, with one shared taskOnReturn, so the flags
        /// returned by one step decide which branch runs next within the same call.
        /// </summary>
        protected virtual void TaskAction(TaskConstants.EnumTaskAction action)
        {
            TaskConstants.EnumTaskOnReturn taskOnReturn = TaskConstants.EnumTaskOnReturn.None;

            switch (action)
            {
                // A task that is not stopped is stopped first, and that stop result is discarded.
                // TaskToNew then moves to Ready only if its result carries the OK bit, and
                // ExtReturn handles the flags.
                case TaskConstants.EnumTaskAction.IntNew:
                    if (TaskStateActual != TaskConstants.EnumTaskState.Stop)
                    {
                        TaskToStop(action);
                    }
                    taskOnReturn = TaskToNew(action);
                    goto case TaskConstants.EnumTaskAction.ExtReturn;


                // Start from any state except Ready runs the IntNew branch first. With the default
                // hooks, Start pressed in Init gives Stop, then Ready, and the call ends there
                // unless TaskOnNew's flags include a ToMask value such as ToStart. So the task
                // waits in Ready for a second Start.
                case TaskConstants.EnumTaskAction.UsrStart:
                case TaskConstants.EnumTaskAction.IntStart:
                    if (TaskStateActual != TaskConstants.EnumTaskState.Ready)
                    {
                        goto case TaskConstants.EnumTaskAction.IntNew;
                    }
                    if (TaskStateActual == TaskConstants.EnumTaskState.Ready)
                    {
                        // From Ready, TaskToStart moves to Run when TaskOnStart returns a value
                        // with the OK bit set.
                        taskOnReturn = TaskToStart(action);
                        goto case TaskConstants.EnumTaskAction.ExtReturn;
                    }
                    break;

                // Acts only while running. None from TaskOnNext means the round is over and jumps
                // to IntFinish. Exactly OK ends the call, and any other value goes to ExtReturn.
                // The base TaskOnNext returns None, so without an override the first Next finishes
                // the task.
                case TaskConstants.EnumTaskAction.UsrNext:
                case TaskConstants.EnumTaskAction.IntNext:
                    if (TaskStateActual == TaskConstants.EnumTaskState.Run)
                    {
                        taskOnReturn = TaskToNext(action);
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.None)
                        {
                            goto case TaskConstants.EnumTaskAction.IntFinish;
                        }
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.OK)
                        {
                            break;
                        }
                        goto case TaskConstants.EnumTaskAction.ExtReturn;
                    }
                    break;

                case TaskConstants.EnumTaskAction.UsrStop:
                case TaskConstants.EnumTaskAction.IntStop:
                    // Stop is skipped when the task is already stopped; otherwise TaskToStop runs
                    // and ExtReturn handles its flags.
                    if (TaskStateActual != TaskConstants.EnumTaskState.Stop)
                    {
                        taskOnReturn = TaskToStop(action);
                        goto case TaskConstants.EnumTaskAction.ExtReturn;
                    }
                    break;

                // None from TaskOnFinish starts a new round through IntNew. Exactly OK continues
                // to IntData, which hands the round to TaskOnData. Any other value is dispatched
                // by ExtReturn. With the base hooks, Finish goes on to Data.
                case TaskConstants.EnumTaskAction.IntFinish:
                    taskOnReturn = TaskToFinish(action);
                    if (taskOnReturn == TaskConstants.EnumTaskOnReturn.None)
                    {
                        goto case TaskConstants.EnumTaskAction.IntNew;
                    }
                    if (taskOnReturn == TaskConstants.EnumTaskOnReturn.OK)
                    {
                        goto case TaskConstants.EnumTaskAction.IntData;
                    }
                    goto case TaskConstants.EnumTaskAction.ExtReturn;

                case TaskConstants.EnumTaskAction.IntData:
                    // The result of TaskToData is not used, and the call ends.
                    TaskToData(action);
                    break;

                // Common tail. The MeasureBegin bit restarts the task clock; then only the ToMask
                // bits are kept and compared with each To value, so a hook returning ToStop lands
                // in UsrStop, and ToFinish lands in IntFinish.
                case TaskConstants.EnumTaskAction.ExtReturn:
                    if ((taskOnReturn & TaskConstants.EnumTaskOnReturn.MeasureBegin) != 0)
                    {
                        timeOfTask.TimeStart();
                    }
                    if ((taskOnReturn & TaskConstants.EnumTaskOnReturn.ToMask) != 0)
                    {
                        taskOnReturn &= TaskConstants.EnumTaskOnReturn.ToMask;
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.ToNew)
                        {
                            goto case TaskConstants.EnumTaskAction.IntNew;
                        }
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.ToStart)
                        {
                            goto case TaskConstants.EnumTaskAction.UsrStart;
                        }
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.ToNext)
                        {
                            goto case TaskConstants.EnumTaskAction.UsrNext;
                        }
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.ToStop)
                        {
                            goto case TaskConstants.EnumTaskAction.UsrStop;
                        }
                        if (taskOnReturn == TaskConstants.EnumTaskOnReturn.ToFinish)
                        {
                            goto case TaskConstants.EnumTaskAction.IntFinish;
                        }
                    }
                    break;
            }
        }

        protected virtual TaskConstants.EnumTaskOnReturn TaskToNew(TaskConstants.EnumTaskAction action)
        {
            TaskConstants.EnumTaskOnReturn taskOnReturn;

            taskOnReturn = TaskOnNew(action);
            // Tests the OK bit, so OK combined with other flags, for example OK with MeasureBegin,
            // still counts as success. On success the state becomes Ready and the task clock is
            // stopped and cleared.
            if ((taskOnReturn & TaskConstants.EnumTaskOnReturn.OK) == TaskConstants.EnumTaskOnReturn.OK)
            {
                infoItemState.Value = TaskConstants.EnumTaskState.Ready;
                timeOfTask.TimeStop();
                timeOfTask.TimeClear();
            }

            return taskOnReturn;
        }

        protected virtual TaskConstants.EnumTaskOnReturn TaskToStart(TaskConstants.EnumTaskAction action)
        {
            TaskConstants.EnumTaskOnReturn taskOnReturn;

            taskOnReturn = TaskOnStart(action);
            // On success the state becomes Run and the clock starts; ExtReturn starts it again if
            // MeasureBegin is also set.
            if ((taskOnReturn & TaskConstants.EnumTaskOnReturn.OK) == TaskConstants.EnumTaskOnReturn.OK)
            {
                infoItemState.Value = TaskConstants.EnumTaskState.Run;
                timeOfTask.TimeStart();
            }

            return taskOnReturn;
        }

        protected virtual TaskConstants.EnumTaskOnReturn TaskToNext(TaskConstants.EnumTaskAction action)
        {
            // Returns the hook's value untouched; TaskAction turns None into Finish.
            return TaskOnNext(action);    // pokud je None, pak se musi prevest na finish
        }

        protected virtual TaskConstants.EnumTaskOnReturn TaskToStop(TaskConstants.EnumTaskAction action)
        {
            TaskConstants.EnumTaskOnReturn taskOnReturn;

            // On success the state is Stop and the clock is stopped but not cleared, so the
            // elapsed time stays until the next New clears it.
            taskOnReturn = TaskOnStop(action);
            if ((taskOnReturn & TaskConstants.EnumTaskOnReturn.OK) == TaskConstants.EnumTaskOnReturn.OK)
            {
                infoItemState.Value = TaskConstants.EnumTaskState.Stop;
                timeOfTask.TimeStop();
            }

            return taskOnReturn;
        }

        protected virtual TaskConstants.EnumTaskOnReturn TaskToFinish(TaskConstants.EnumTaskAction action)
        {
            TaskConstants.EnumTaskOnReturn taskOnReturn;

            // On success the state is Finish and the clock stops; its TimeTotal is later read by
            // MeasureSetAppAndTaskInfo and MeasureSendData.
            taskOnReturn = TaskOnFinish(action);
            if ((taskOnReturn & TaskConstants.EnumTaskOnReturn.OK) == TaskConstants.EnumTaskOnReturn.OK)
            {
                infoItemState.Value = TaskConstants.EnumTaskState.Finish;
                timeOfTask.TimeStop();
            }

            return taskOnReturn;
        }

        protected virtual TaskConstants.EnumTaskOnReturn TaskToData(TaskConstants.EnumTaskAction action)
        {
            // Passes the hook's result back, but TaskAction ignores it.
            return TaskOnData(action);
        }


        #endregion

        // Funkce z udalosti, force overloads  --------------------------------------------------------------------
        #region    // ------- Funkce z udalosti ---------------------------------------

        protected virtual void TaskOnCreate() { }

        protected virtual void TaskOnInit() { }

        protected virtual void TaskOnClose() { }

        protected virtual void TaskOnSizeChange() { }

        protected virtual void TaskOnSettingChange() { }

        protected virtual void TaskOnLevelChange(TaskConstants.EnumLevelChange action) { }

        /// <summary>
        /// The default returns true; AppKey discards the result.
        /// </summary>
        protected virtual bool Keys(FrameworkConstants.EnumKeyAction action, Key key) { return true; }

        protected virtual void TaskOnUserButton(string buttonName) { }

        protected virtual void TaskOnCanvasMousePosition(FrameworkConstants.EnumMouseAction mouseAction, Point position, EnumNumber number) { }

        protected virtual void TaskOnCanvasMouseWheel(FrameworkConstants.EnumMouseAction mouseAction, int delta, EnumNumber number) { }

        protected virtual void TaskOnGridMousePosition(FrameworkConstants.EnumMouseAction mouseAction, int col, int row, EnumNumber number) { }

        protected virtual void TaskOnDropFile(FileInfo[] droppedFiles) { }

        protected virtual void TaskOnTimer() { }

        /// <summary>
        /// Default results: New, Start, Stop, Finish and Data succeed with plain OK.
        /// </summary>
        protected virtual TaskConstants.EnumTaskOnReturn TaskOnNew(TaskConstants.EnumTaskAction action) { return TaskConstants.EnumTaskOnReturn.OK; }

        protected virtual TaskConstants.EnumTaskOnReturn TaskOnStart(TaskConstants.EnumTaskAction action) { return TaskConstants.EnumTaskOnReturn.OK; }

        /// <summary>
        /// The default None makes TaskAction finish the task on the first Next.
        /// </summary>
        protected virtual TaskConstants.EnumTaskOnReturn TaskOnNext(TaskConstants.EnumTaskAction action) { return TaskConstants.EnumTaskOnReturn.None; }

        protected virtual TaskConstants.EnumTaskOnReturn TaskOnStop(TaskConstants.EnumTaskAction action) { return TaskConstants.EnumTaskOnReturn.OK; }

        protected virtual TaskConstants.EnumTaskOnReturn TaskOnFinish(TaskConstants.EnumTaskAction action) { return TaskConstants.EnumTaskOnReturn.OK; }
        
        protected virtual TaskConstants.EnumTaskOnReturn TaskOnData(TaskConstants.EnumTaskAction action) { return TaskConstants.EnumTaskOnReturn.OK; }

        #endregion

        // Funkce IModuleTask --------------------------------------------------------------------
        #region <<------- Funkce IModuleTask ------->>

        System.Windows.Controls.Grid IModuleTask.GridTaskGlobal { set { TaskGridGlobal = value; } }

        /// <summary>
        /// Set by the framework; InfoItemsUpdate writes into this TextBlock.
        /// </summary>
        TextBlock IModuleTask.MainLabel { set { InfoLabel = value; } }

        /// <summary>
        /// Returns the dictionary object itself, so entries changed by the derived task are seen by
        /// the framework.
        /// </summary>
        Dictionary<EnumNumber, TaskGUIItem> IModuleTask.TaskGUIItems { get { return taskGUIItems; } }




        #endregion

        #endregion //  neverejne funkce --------------------------------------------------------------------

        // Verejne a ovladaci funkce --------------------------------------------------------------------
        #region // ------- Udalosti ze hlavni aplikace a z frameworku -------------------------------------

        #region  // parametry ulohy a popisne parametry ------------------------------------------------
        public void TaskDescItemAdd(EnumTaskDescItem item, object obj)
        {
            // Indexer assignment, so adding the same item twice keeps the last value.
            taskDescItems[item] = obj;
        }

        public object TaskDescItemGet(EnumTaskDescItem item)
        {
            // A missing key returns null instead of throwing; callers that call ToString on Name
            // or cast Version or Created still throw when that item is absent.
            try
            {
                return taskDescItems[item];
            }
            catch
            {
                return null;
            }
        }
        #endregion // parametry ulohy a popisne parametry ------------------------------------------------

        #region  // informacni pole ------------------------------------------------
        /// <summary>
        /// Flags choosing which built-in items InfoItemsAdd lists; they are read only while
        /// InfoItemsAdd runs.
        /// </summary>
        public TaskConstants.EnumInfoItemDefault InfoItemsDefault { get; set; }

        public void InfoItemsAdd(int pos, params InfoItemBase[] infosItemsBases)
        {
            // Each call starts over, so extras from an earlier call are dropped.
            infoItems.Clear();

            // Built-in items always appear in this fixed order: State, Level, Score, Time,
            // Patient, Title, DateTime, Task.
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.State))
            {
                infoItems.Add(infoItemState);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.Level))
            {
                infoItems.Add(infoItemLevel);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.Score))
            {
                infoItems.Add(infoItemScore);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.Time))
            {
                infoItems.Add(infoItemTime);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.Patient))
            {
                infoItems.Add(infoItemPatient);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.Title))
            {
                infoItems.Add(infoItemTitle);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.DateTime))
            {
                infoItems.Add(infoItemDateTime);
            }
            if (InfoItemsDefault.HasFlag(TaskConstants.EnumInfoItemDefault.Task))
            {
                infoItems.Add(infoItemTask);
            }

            // An explicit null, as TaskToCreate passes, leaves only the built-in items.
            if (infosItemsBases == null) return;

            foreach (InfoItemBase infoItemX in infosItemsBases)
            {
                if (infoItemX == null) continue;

                // Extras are inserted from pos onward, and pos grows so they keep their order.
                // With State and Level as defaults, pos 1 and extras A and B, the list is State,
                // A, B, Level. pos must lie between 0 and Count, or Insert throws
                // ArgumentOutOfRangeException.
                if (infoItems.Count > 0)
                {
                    infoItems.Insert(pos++, infoItemX);
                }
                else
                {
                    infoItems.Add(infoItemX);
                }
                
            }
        }

        protected void InfoItemsUpdate()
        {
            if (InfoLabel == null) return;

            InfoLabel.Inlines.Clear();

            // Non-blank global text replaces the whole label, so the MeasureSendData countdown
            // hides level, score and time until it is cleared.
            if (!string.IsNullOrWhiteSpace(infoItemTextGlobal.Value))
            {
                // Black text is set through Text, any other colour as a coloured Run; both follow
                // the Inlines.Clear above.
                if (infoItemTextGlobal.Color != Colors.Black)
                {
                    InfoLabel.Inlines.Add(new Run() { Text = infoItemTextGlobal.Value, Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(infoItemTextGlobal.Color) });
                }
                else
                {
                    InfoLabel.Text = infoItemTextGlobal.Value;
                }
                return;
            }

            // predani casu na letu z telu uvnitr tasku do popisku ------------------------
            if ((InfoItemsDefault & TaskConstants.EnumInfoItemDefault.Time) != 0)
            {
                // Time and DateTime are pulled fresh on each refresh; reading MeasureData here
                // creates it on first use.
                infoItemTime.Value = timeOfTask.TimeElapsed;
            }
            if ((InfoItemsDefault & TaskConstants.EnumInfoItemDefault.DateTime) != 0)
            {
                infoItemDateTime.Value = MeasureData.TimeStart;
            }

            for (int i = 0; i < infoItems.Count; i++)
            {
                if (!infoItems[i].Enable) continue;

                sbInfoText.Clear();
                // An item with a blank name shows only its value.
                if (!string.IsNullOrWhiteSpace(infoItems[i].Name))
                {
                    sbInfoText.Append(infoItems[i].Name).Append(": ");
                }
                sbInfoText.Append(infoItems[i].ValueAsString);

                // One Run per item, in that item's colour.
                InfoLabel.Inlines.Add(new Run() { Text = sbInfoText.ToString(), Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(infoItems[i].Color) });

                // A black " / " is placed after every list position except the last.
                if (i < infoItems.Count - 1)
                {
                    InfoLabel.Inlines.Add(new Run() { Text = " / ", Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Black) });  // separator
                }


            }
        }
        #endregion // informacni pole ------------------------------------------------

        #region  // Polozky ovladani v panelu Obsluhy ------------------------------------------------
        protected void ControlButtonsSet(EnumNumber rowNumber, params string[] buttonsNames)
        {
            // index is the number of rows the list must hold for this row to exist.
            int index = 0;

            // Only the First and Second rows are supported; any other number is ignored.
            if (rowNumber == EnumNumber.First)
            {
                index = 1;
            }
            else if (rowNumber == EnumNumber.Second)
            {
                index = 2;
            }
            else
            {
                return;
            }

            // While creating, a row is appended only if fewer than index rows exist, so First must
            // be registered before Second; a Second row added to an empty list becomes row 0.
            if (TaskStateActual == TaskConstants.EnumTaskState.Create)
            {
                if (controlButtons.Count < index)
                {
                    controlButtons.Add(buttonsNames);
                }
            }
            else
            {
                // After create, only the second row can change. An existing second row is removed
                // and the new one appended, and the framework is asked to refresh the buttons.
                // With one row present, the new row is simply appended. First-row calls are
                // ignored.
                if (index == 2)
                {
                    if (controlButtons.Count == 2)
                    {
                        controlButtons.RemoveAt(1);    // nejprve smazu odtud predchozi vstup
                    }
                    controlButtons.Add(buttonsNames);

                    iFramework.AskAction(EnumFrameworkAskAction.UpDateTaskControlButtons);

                }
            }
        }

        public string[] ControlButtonsToGUI(int row)
        {
            try
            {
                // row is zero-based; an index out of range, including any index on an empty list,
                // yields null through the catch.
                return controlButtons[row];
            }
            catch
            {
                return null;
            }
        }

        #endregion // Polozky ovladani v panelu Obsluhy ------------------------------------------------

        #region // Timer -----------------------------------------------------------------------------------
        /// <summary>
        /// milis of 0 or less stops the timer. Values from 1 to 19 are raised to 20, so
        /// TimerSpeed(5) ticks every 20 ms. int.MaxValue, the default argument, selects
        /// TimerDefaultSpeed. A stopped timer is started.
        /// </summary>
        public void TimerSpeed(int milis = int.MaxValue)
        {
            if (milis <= 0)
            {
                timer.Stop();
            }
            else
            {
                if (milis < 20)
                {
                    milis = 20;
                }
                timer.Interval = TimeSpan.FromMilliseconds(milis != int.MaxValue ? milis : TaskConstants.TimerDefaultSpeed);

                if (!timer.IsEnabled)
                {
                    timer.Start();
                }

            }
        }

        protected virtual void TimerOnTick(object sender, EventArgs e)
        {
            // The clock advances first, so the label drawn next shows the updated time, and the
            // derived hook runs last.
            timeOfTask.TimeTick();

            InfoItemsUpdate();

            TaskOnTimer();
        }

        #endregion //  Timer -----------------------------------------------------------------------------------

        #region  // Konfigurace ulohy ------------------------------------------------
        public void TabConfigItemsAdd(params TabControlItemInfo[] tabConfigItems)
        {
            // The list is created on first use; repeated calls append, so tabs accumulate.
            if (tabConfigInfos == null)
            {
                tabConfigInfos = new List<TabControlItemInfo>();
            }
            tabConfigInfos.AddRange(tabConfigItems);
        }


        protected void UserConfiguration()
        {
            // With no tabs registered, only a localized notice is shown.
            if (tabConfigInfos == null || tabConfigInfos.Count == 0)
            {
                MessageBox.Show(FrameworkCommon.GetText("FWNoConfig"),GetTextLanguage("Title"),MessageBoxButton.OK);
                return;
            }

            // go to configuration
            foreach (TabControlItemInfo tab in tabConfigInfos)
            {
                // Pages without their own data get an array holding the live setup object; pages
                // that already have data keep it.
                tab.dataToFromPage = tab.dataToFromPage ?? new object[] { TaskSetup };
            }

            dlgTaskConfig = new DlgSimpleTabsUtils();
            dlgTaskConfig.Header = FrameworkCommon.GetText("APDlgCfgTit") + " - " + GetTextLanguage("Title");
            dlgTaskConfig.OthersClasses = new object[] { iFramework };
            // On OK the setup is saved and TaskOnSettingChange is raised; an exception in either
            // is swallowed, and the handler still returns ok.
            dlgTaskConfig.OnDlgClosed += ((bool ok) => { if (ok) { try { this.TaskSetupSave(); this.TaskOnSettingChange(); } catch { } } return ok; });

            // Opened over the framework's main window and centred on it.
            dlgTaskConfig.Owner = iFramework.WinMain;
            dlgTaskConfig.StartupLocation = WindowStartupLocation.CenterOwner;

            dlgTaskConfig.Show(tabConfigInfos.ToArray());

        }

        // ----------------------------------        Naloadovani hlavniho Setupu
        public S TaskSetup { get { return taskSetup.Items; } }

        protected void TaskSetupLoad()
        {
            // The IsLoaded guard makes repeated calls load the file only once.
            if (!taskSetup.IsLoaded)
            {
                taskSetup.LoadOrCreate();
                taskSetup.IsLoaded = true;
            }
        }

        protected void TaskSetupSave()
        {
            // Writes the current Items object to the location set in TaskToCreate.
            taskSetup.Save(XmlSerialization.EnumParams.None);
        }

        #endregion  // Konfigurace ulohy ------------------------------------------------

        #region // Pomocne funkce ulohy ----------------------------------------------------------

        /// <summary>
        /// Base folders for GetPathFilesData; the App entries are rooted under Applications and the
        /// application name.
        /// </summary>
        public enum EnumPathData
        {
            CommonData,
            CommonSounds,
            ThisApp,
            ThisAppData,
            ThisAppDataTask,
            ThisAppSounds,
        }

        /// <summary>
        /// LevelAutoUpdate returns only None, Down or Up; Easy and Hard are not produced in this
        /// class.
        /// </summary>
        public enum EnumUrovenChange
        {
            None,
            Down,
            Easy,
            Hard,
            Up
        }

        /// <summary>
        /// Adapts the level from the score and lets the user confirm. If the level changed, the box
        /// offers OK and Cancel, and Cancel restores the old level and returns None. If nothing
        /// changed, only OK is offered.
        /// </summary>
        public EnumUrovenChange LevelAutoUpdate()
        {
            // Kept so that Cancel can restore the level in effect before the change.
            int urovenActual = infoItemLevel.Value;

            StringBuilder messageToConfirm = new StringBuilder();
            messageToConfirm.Append(FrameworkCommon.GetText("APLevel")).Append(" = ").Append(infoItemLevel.Value).Append(", ").Append(FrameworkCommon.GetText("APScore")).Append(" = ").Append(infoItemScore.Value).Append(" [%]\n");

            TaskClassBase<S, P>.EnumUrovenChange urovenChange = TaskClassBase<S, P>.EnumUrovenChange.None;
            // The comparisons are strict, so a score of exactly 30 or 70 keeps the level.
            if (infoItemScore.Value < urovenDownMez)
            {
                // LevelSetUpDown returns false at the lower bound, so level 1 with score 20
                // changes nothing and ends as None with the "keep" text.
                if (LevelSetUpDown(false))
                {
                    urovenChange = TaskClassBase<S, P>.EnumUrovenChange.Down;
                    messageToConfirm.Append(FrameworkCommon.GetText("APLevelToEasy"));
                }
            }
            else if (infoItemScore.Value > urovenUpMez)
            {
                if (LevelSetUpDown(true))
                {
                    urovenChange = TaskClassBase<S, P>.EnumUrovenChange.Up;
                    messageToConfirm.Append(FrameworkCommon.GetText("APLevelToHard"));
                }
            }
            if (urovenChange == TaskClassBase<S, P>.EnumUrovenChange.None)
            {
                messageToConfirm.Append(FrameworkCommon.GetText("APLevelToThis"));
            }
            // The value appended is the level after any change, for example 3 after level 4 was
            // lowered.
            messageToConfirm.Append(" = ").Append(infoItemLevel.Value);


            if (MessageBox.Show(messageToConfirm.ToString(), GetTextLanguage("Title"), urovenChange != EnumUrovenChange.None ? MessageBoxButton.OKCancel : MessageBoxButton.OK) == MessageBoxResult.Cancel)
            {
                // TaskLevelSet raises no TaskOnLevelChange, although LevelSetUpDown already raised
                // one for the cancelled step.
                TaskLevelSet(urovenActual);
                urovenChange = TaskClassBase<S, P>.EnumUrovenChange.None;
            }

            return urovenChange;
        }

        /// <summary>
        /// Steps the level by one within 1..max and copies it into the setup's adaptationLevel
        /// without saving. TaskOnLevelChange is raised with the direction even when the level is
        /// already at a bound and nothing changed.
        /// </summary>
        public bool LevelSetUpDown(bool up, int max = 9)
        {
            bool changed = false;
            if (!up)
            {
                if (infoItemLevel.Value > 1)
                {
                    infoItemLevel.Value--;
                    // taskSetup is created by its field initializer, so in this class the test is
                    // always true.
                    if (taskSetup != null)
                    {
                        taskSetup.Items.adaptationLevel = infoItemLevel.Value;
                    }
                    changed = true;
                }
                else
                {
                    changed = false;
                }
            }
            else
            {
                if (infoItemLevel.Value < max)
                {
                    infoItemLevel.Value++;
                    if (taskSetup != null)
                    {
                        taskSetup.Items.adaptationLevel = infoItemLevel.Value;
                    }

                    changed = true;
                }
                else
                {
                    changed = false;
                }
            }

            TaskOnLevelChange(!up ? TaskConstants.EnumLevelChange.Down : TaskConstants.EnumLevelChange.Up);

            return changed;

        }

        public bool TaskLevelSet(int urovenNew)
        {
            // Accepts only 1 through 9, regardless of the max used by LevelSetUpDown.
            if (urovenNew < 1 || urovenNew > 9)
            {
                return false;
            }
            // The chained assignment writes the setup value first and then the label value.
            infoItemLevel.Value = taskSetup.Items.adaptationLevel = urovenNew;

            return true;
        }

        public string GetTextLanguage(string textIdent)
        {
            // Casts Name to string, so here Name must be stored as a string, or
            // InvalidCastException is thrown; other helpers call ToString instead.
            return FrameworkCommon.GetText(textIdent, (string)TaskDescItemGet(EnumTaskDescItem.Name), taskEntry.textPrefix, null, FrameworkCommon.EnumGetText.KeyInBrackes);
        }


        /// <summary>
        /// Builds a relative path, not a rooted one. ThisAppSounds with dirs "a" and "b.wav" gives
        /// Applications, the application name, Sounds, a and b.wav joined by the platform
        /// separator.
        /// </summary>
        public string GetPathFilesData(EnumPathData dirBase, params string[] dirs)
        {
            // If no case matches, the base stays empty and the result is just the joined dirs.
            string s = string.Empty;

            switch (dirBase)
            {
                case EnumPathData.CommonData:
                    s = "50CommonData";
                    break;
                case EnumPathData.CommonSounds:
                    s = "50CommonSounds";
                    break;
                case EnumPathData.ThisApp:
                    s = Path.Combine("Applications", iFramework.ConfigMain.appName);
                    break;
                case EnumPathData.ThisAppData:
                    s = Path.Combine("Applications", iFramework.ConfigMain.appName, "Data");
                    break;
                case EnumPathData.ThisAppSounds:
                    s = Path.Combine("Applications", iFramework.ConfigMain.appName, "Sounds");
                    break;
                case EnumPathData.ThisAppDataTask:
                    s = Path.Combine("Applications", iFramework.ConfigMain.appName, "Data", TaskDescItemGet(EnumTaskDescItem.Name).ToString());
                    break;
            }

            if (dirs != null && dirs.Length >= 1)
            {
                foreach (string d in dirs)
                {
                    // Path.Combine discards everything before a rooted segment, so a rooted entry
                    // in dirs replaces the base.
                    s = Path.Combine(s, d);
                }
            }

            return s;

        }

        /// <summary>
        /// Cesta k datum ulohy v ServerAppDataFiles (podle nazvu ulohy)
        /// </summary>
        public string GetDataPathFile(FrameworkConstants.EnumDataPathType dataPathType, params string[] dirs)
        {
            // Passes the task's Name so the framework resolves paths for this task.
            return iFramework.GetDataPathFile(dataPathType, TaskDescItemGet(EnumTaskDescItem.Name).ToString(), dirs);
        }

        /// <summary>
        /// Vyber pacienta z databaze (UniStoreSimple), jeho jmeno do infoItemPatient
        /// </summary>
        protected void DBSelectPatient()
        {
            // The storage is static, so the owner window is set again on each call before its
            // selection dialog opens.
            UniversalStorageV4.AppExt.UniStoreSimple.Storage.Owner = iFramework.WinMain;
            UniversalStorageV4.AppExt.UniStoreSimple.Storage.SelectPatient();
            infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();
            // Patient data is copied into MeasureData, creating it if needed, only when the
            // storage holds a selected patient.
            if (UniversalStorageV4.AppExt.UniStoreSimple.Storage.actualPatientDataValue != null)
            {
                MeasureData.UserFromPatient(UniversalStorageV4.AppExt.UniStoreSimple.Storage.actualPatientDataValue);
            }
        }

        /// <summary>
        /// Vyber ulozenych dat ulohy z databaze (UniStoreSimple), null pokud nic nebo data jine ulohy
        /// </summary>
        protected DataValueInfoDevice[] DBSelectDeviceToLoad(string deviceName)
        {
            UniversalStorageV4.AppExt.UniStoreSimple.Storage.Owner = iFramework.WinMain;
            UniversalStorageV4.AppExt.UniStoreSimple.Storage.DeviceName = deviceName;
            DataValueInfoDevice[] devices = UniversalStorageV4.AppExt.UniStoreSimple.Storage.SelectData(GetTextLanguage("Title"));
            // A cancelled or empty selection returns null.
            if (devices == null || devices.Length == 0 || devices[0] == null)
            {
                return null;
            }
            // Only the first device is checked; a name different from deviceName shows a message
            // and returns null, and the patient name is then left unchanged.
            if (devices[0].Name != deviceName)
            {
                MessageBox.Show("Vybrana data nejsou typu '" + deviceName + "'!", GetTextLanguage("Title"), MessageBoxButton.OK);
                return null;
            }
            infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();
            return devices;
        }

        /// <summary>
        /// Created on first read, named by InternalName when present, otherwise by Name; one of the
        /// two must exist, or ToString throws.
        /// </summary>
        public MeasureData MeasureData
        {
            get
            {
                if (measureData == null)
                {
                    measureData = new MeasureData((TaskDescItemGet(EnumTaskDescItem.InternalName) ?? TaskDescItemGet(EnumTaskDescItem.Name)).ToString());
                }
                return measureData;
            }
        }

        /// <summary>
        /// Works on the measureData field, so MeasureData must have been read at least once before.
        /// Version and Created are cast without null checks and must be present, while Desc may be
        /// missing.
        /// </summary>
        protected virtual void MeasureSetAppAndTaskInfo(bool supVisor = false)
        {
            // vytvoreni a/nebo nastaveni zakladnich polozek o taskovi
            measureData.Device.DateTime = DateTime.Now;
            measureData.Device.Name = (TaskDescItemGet(EnumTaskDescItem.InternalName) ?? TaskDescItemGet(EnumTaskDescItem.Name)).ToString();

            // GetOrCreate reuses an existing group, so repeated calls update the same DeviceType
            // entries.
            var ig = measureData.Device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.DeviceType);
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.DeviceTypeDataNames.Name).Value = TaskDescItemGet(EnumTaskDescItem.Name).ToString();
            var ver = (Version)TaskDescItemGet(EnumTaskDescItem.Version);
            // Each version component is cast to byte before being stored.
            ig.Items.Add(new UniversalDataV4.ValuesOthers.DataValueVersion(ConstantItems.Device.InfoGroups.DeviceTypeDataNames.Version, (byte)ver.Major, (byte)ver.Minor, (byte)ver.Build, (byte)ver.Revision));
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.DeviceTypeDataNames.Desc).Value = TaskDescItemGet(EnumTaskDescItem.Desc)?.ToString();
            ig.Items.GetOrCreate<DataValueDateTime>(ConstantItems.Device.InfoGroups.DeviceTypeDataNames.DateTimeCreated).Value = (DateTime)TaskDescItemGet(EnumTaskDescItem.Created);
            // The task clock's start time is stored as the device date, next to the creation date
            // from the description items.
            ig.Items.GetOrCreate<DataValueDateTime>(ConstantItems.Device.InfoGroups.DeviceTypeDataNames.DateTime).Value = timeOfTask.DateTimeStart;

            ig = measureData.Device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.TaskType);
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.TaskTypeDataNames.Title).Value = GetTextLanguage("Title");
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.TaskTypeDataNames.TitleShort).Value = GetTextLanguage("TitleShort");
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.TaskTypeDataNames.Type).Value = "...";
            ig.Items.GetOrCreate<DataValueDateTime>(ConstantItems.Device.InfoGroups.TaskTypeDataNames.DateTime).Value = MeasureData.TimeStart;
            // Duration is the clock's TimeTotal, which TaskToFinish has stopped by the time
            // results are sent.
            ig.Items.GetOrCreate<UniversalDataV4.ValuesOthers.DataValueTimeSpan>(ConstantItems.Device.InfoGroups.TaskTypeDataNames.TimeDuration).Value = timeOfTask.TimeTotal;


            ig = measureData.Device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.UserIdent);
            // Area, location and uniform user ident come from the framework.
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.UserIdentDataNames.Area).Value = iFramework.TargetArea;
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.UserIdentDataNames.Location).Value = iFramework.TargetLocation;
            ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.UserIdentDataNames.Ident).Value = iFramework.UserIdentUniform;

            // The SupVisor group is written only when the caller asks for it and supervision data
            // exists.
            if (supVisor && measureData.supVision != null)
            {
                ig = measureData.Device.InfoGroups.GetOrCreate(ConstantItems.Device.InfoGroups.Names.SupVisor);
                ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.SupVisorDataNames.Name).Value = measureData.supVision.NameXML;
                ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.SupVisorDataNames.Address).Value = measureData.supVision.AddressXML;
                ig.Items.GetOrCreate<UniversalDataV4.Values.DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.SupVisorDataNames.Contact).Value = measureData.supVision.ContactXML;

            }
        }

        #region     // -------------- Odesilaci data ve VA  (po 2s behu casu) --------------

        /// <summary>
        /// Shows a green two-second countdown, then sends the results if every sending condition
        /// holds, followed by a second countdown with the user code. While the global text is set,
        /// the info label shows only that text.
        /// </summary>
        protected void MeasureSendData()
        {
            infoItemTextGlobal.Color = Colors.Green;

            timeOfTask.TimeToZero(TimeSpan.FromSeconds(2), (TimeSpan timeElapsed) =>
            {
                // Shows the value passed to this callback plus one, truncated, so 1.4 s appears as
                // 2s.
                infoItemTextGlobal.Value = string.Concat("Uloha uspesne dokoncena [ Pokracovani za ", (int)((timeElapsed.TotalSeconds + 1.0)), "s ]");
            },
            (object tag) =>
            {
                // All five conditions must hold: sending enabled, network available, server
                // communication enabled, user logged in, and a user type set. Otherwise the text
                // is cleared at once and the regular label returns.
                if (iFramework.UserDataSend && NetworkInterface.GetIsNetworkAvailable() && iFramework.ServerCommunEnabled && iFramework.UserLoggedYes && iFramework.UserType != FrameworkConstants.EnumUserType.None)
                {
                    // prida data a nastavi spravny datum k datum k ulohe
                    MeasureSetAppAndTaskInfo(false);

                    infoItemTextGlobal.Value = "Odesilaji se vysledky ulohy";

                    // vyslani informace do serveru
                    iFramework.DataToServer(FrameworkConstants.EnumCommunWithServer.TaskInfo, TaskDescItemGet(EnumTaskDescItem.Name).ToString()
                        , new SrvUserTaskInfo() { Task = TaskDescItemGet(EnumTaskDescItem.Name).ToString(), Spec="-" ,Ver = ((Version)TaskDescItemGet(EnumTaskDescItem.Version)).Major.ToString("D2") + "." + ((Version)TaskDescItemGet(EnumTaskDescItem.Version)).Minor.ToString("D2") + "." + ((Version)TaskDescItemGet(EnumTaskDescItem.Version)).Build.ToString("D3") + "." + ((Version)TaskDescItemGet(EnumTaskDescItem.Version)).Revision.ToString("D3"), 
                                                Level = infoItemLevel.Value, Score = infoItemScore.Value, Time = (int)timeOfTask.TimeTotal.TotalSeconds 
                        });
                    // vyslani dat do serveru
                    iFramework.DataToServerClass(FrameworkConstants.EnumCommunWithServer.TaskData, TaskDescItemGet(EnumTaskDescItem.Name).ToString(), measureData.Device);

                    // posle ukazku, jak jsou data ulozena na serveru
                    timeOfTask.TimeToZero(TimeSpan.FromSeconds(2), (TimeSpan timeElapsed) =>
                    {
                        // The second two-second countdown shows the user ident the results were
                        // sent under.
                        infoItemTextGlobal.Value = string.Concat("Vysledky ulohy odeslany pod kodem: '", iFramework.UserIdent, "' [ Pokracovani za ", (int)((timeElapsed.TotalSeconds + 1.0)), "s ]");
                    },
                    (object tag2) =>
                    {
                        // Clearing the global text lets InfoItemsUpdate draw the regular items
                        // again on the next tick.
                        infoItemTextGlobal.Clear();
                    },
                    null);
                }
                else
                {
                    // Without sending, the label returns to the regular items right after the
                    // first countdown.
                    infoItemTextGlobal.Clear();
                }
            },
            null);

        }

        #endregion  // -------------- Odesilaci data ve VA  (po 2s behu casu) --------------

        #endregion // Pomocne funkce ulohy -------------------------------------------------------


        #endregion // Udalosti ze hlavni aplikace a z frameworku -----------------------------------




    }
}
