/*
 * Hosts the framework and the module's tasks in one WPF window. On load it points the working
 * directory at the program folder, builds the framework host with the window's panels, loads the
 * configuration, initialises the module and shows a tabbed menu built from the module's sections,
 * groups and blocks. A menu button starts a task: the instance is cached per task type, handed the
 * task-space grid and label, and its GUI items and control buttons are laid out by this window.
 * The shared state is taskActual: window events are forwarded only while it is set, and Back or
 * closing the window sends Close and clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using FrameworkClasses.Common;
using FrameworkClasses.GUI;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.TaskBase;

namespace StrabismusDiagnostics01
{
    /// <summary>The program's main window: it hosts the framework and the module's tasks.</summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Button name that ButtonsRow turns into a 12-unit empty gap instead of a button; a task
        /// asks for spacing by putting this exact string into its button list.
        /// </summary>
        private const string buttonSeparator = "XXXXX";

        /// <summary>
        /// Created in WindowLoaded and null before it, so MenuShow, DataFile and the task methods
        /// can only run after the window has loaded.
        /// </summary>
        private FrameworkHost framework;
        private ModuleStrabismusDiagnostics module;

        /// <summary>
        /// Task shown now, or null while the menu is displayed; the forwarders use ?. so size, key
        /// and canvas events that arrive while the menu is up are dropped.
        /// </summary>
        private IModuleTask taskActual;

        // casti UCPanelTotal
        private UCPanelMain panelMain;
        private UCPanelTaskControl panelTaskControl;
        private Grid taskSpace;
        private StackPanel buttonsFirst;
        private StackPanel buttonsSecond;
        private TextBlock infoLabelTask;

        public MainWindow()
        {
            InitializeComponent();

            // The direct casts throw if a named element has another type; a missing name gives
            // null, which fails at its first use.
            panelMain = (UCPanelMain)PanelTotal.FindName("PanelMain");
            panelTaskControl = (UCPanelTaskControl)PanelTotal.FindName("PanelTaskControl");
            // The task-space grid sits one level deeper, so it is looked up inside the
            // UCPanelTaskSpace control by that control's own FindName.
            taskSpace = (Grid)((UCPanelTaskSpace)PanelTotal.FindName("PanelTaskSpace")).FindName("PanelTaskSpaceGrid");
            buttonsFirst = (StackPanel)panelTaskControl.FindName("StackPanelButtons");
            buttonsSecond = (StackPanel)panelTaskControl.FindName("StackPanelButtons2");
            infoLabelTask = (TextBlock)panelTaskControl.FindName("InfoLabel");

            // Only resizes of the task-space grid are reported as TaskSpace; whole-window resizes
            // arrive through WindowSizeChanged as App, so one resize of the window can reach the
            // task as both.
            taskSpace.SizeChanged += (sender, e) => taskActual?.AppSizeChange(FrameworkConstants.EnumSizeChange.TaskSpace);
        }

        #region // start a konec aplikace --------------------------------------------------

        /// <summary>
        /// async void because it is an event handler; the code after the await continues on the UI
        /// thread once the configuration has been read.
        /// </summary>
        private async void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // framework: konfigurace a texty (adresar Data vedle programu)
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            framework = new FrameworkHost(this);
            framework.WinMain = this;
            framework.mainGUI = new MainGUI()
            {
                panelTotal = PanelTotal,
                panelMain = panelMain,
                panelTaskControl = panelTaskControl,
                panelTaskSpaceGrid = taskSpace
            };
            // The relative Data path resolves next to the program because the working directory
            // was set to the base directory just above, whatever folder the program was started
            // from.
            await framework.ConfigLoad(Path.Combine("Data", "AppConfig.xml"));

            // modul: ulohy z konfigurace modulu
            module = new ModuleStrabismusDiagnostics();
            // Runs after the awaited configuration load, so the module is initialised against the
            // loaded configuration.
            module.Init(framework);

            // An empty or whitespace title leaves the window title as declared in XAML.
            if (!string.IsNullOrWhiteSpace(framework.ConfigMain.dialogTitle))
            {
                Title = framework.ConfigMain.dialogTitle;
            }
            ((TextBlock)panelMain.FindName("InfoLabel")).Text = module.DialogText;
            // Attached only now because GlobalButtonClick reads module, which is null until this
            // point.
            panelMain.OnButtonClickEnum += GlobalButtonClick;
            panelMain.OnButtonExtraClick += GlobalButtonExtraClick;

            MenuShow();
        }

        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (taskActual != null)
            {
                taskActual.AppMainAction(FrameworkConstants.EnumAppAction.Close);
                taskActual = null;
            }
        }

        #endregion

        #region // menu uloh (TasksInModule) -------------------------------------------------

        /// <summary>
        /// Clears the task space, the task label and both button rows, then builds one TabItem per
        /// section holding a WrapPanel of GroupBoxes; each group stacks its blocks as an optional
        /// title followed by a WrapPanel of menu elements.
        /// </summary>
        private void MenuShow()
        {
            TaskSpaceClear();
            infoLabelTask.Inlines.Clear();
            buttonsFirst.Children.Clear();
            buttonsSecond.Children.Clear();

            TabControl tabSections = new TabControl();
            foreach (FrmSection section in framework.TasksInModule.sections)
            {
                WrapPanel panelGroups = new WrapPanel();
                foreach (FrmGroup group in section.groups)
                {
                    StackPanel panelBlocks = new StackPanel();
                    foreach (FrmBlock block in group.blocks)
                    {
                        // A block with no task list is skipped entirely, its title included.
                        if (block.tasks == null)
                            continue;
                        if (!string.IsNullOrWhiteSpace(block.Name))
                            panelBlocks.Children.Add(new TextBlock() { Text = block.Name, FontSize = block.fontSize, Foreground = new SolidColorBrush(block.color) });

                        WrapPanel panelItems = new WrapPanel();
                        foreach (FrmItemBase item in block.tasks)
                        {
                            foreach (FrameworkElement element in MenuItems(item))
                                panelItems.Children.Add(element);
                        }
                        panelBlocks.Children.Add(panelItems);
                    }
                    panelGroups.Children.Add(new GroupBox() { Header = group.Name, Content = panelBlocks, Margin = new Thickness(5) });
                }
                tabSections.Items.Add(new TabItem() { Header = section.Name, Content = new ScrollViewer() { Content = panelGroups } });
            }
            // The first section's tab is selected when the menu opens.
            tabSections.SelectedIndex = 0;
            taskSpace.Children.Add(tabSections);
        }

        /// <summary>
        /// Lazy iterator evaluated inside MenuShow's foreach: a task config yields one button per
        /// TaskEntry (none if moduleItems is null), a text config yields one text block, a
        /// reference config yields one button, and any other item type yields nothing.
        /// </summary>
        private IEnumerable<FrameworkElement> MenuItems(FrmItemBase item)
        {
            if (item is FrmTaskConfig)
            {
                FrmTaskConfig frmTask = (FrmTaskConfig)item;
                foreach (TaskEntry taskEntry in frmTask.moduleItems ?? new List<TaskEntry>())
                {
                    // texty ulohy jsou v souboru Texts, v sekci jeho jmena
                    string title = (FrameworkCommon.GetText("Title", Path.GetFileName(frmTask.Texts ?? string.Empty), taskEntry.textPrefix, null, FrameworkCommon.EnumGetText.NNN) ?? taskEntry.taskName)
                        + (string.IsNullOrEmpty(frmTask.SubTask) ? string.Empty : " (" + frmTask.SubTask + ")");
                    StackPanel content = new StackPanel();
                    string picture = DataFile(taskEntry.pictureName + ".png");
                    // The picture is added only when the file exists, so a missing picture leaves
                    // a button with text only.
                    if (File.Exists(picture))
                        content.Children.Add(new Image() { Source = new BitmapImage(new Uri(picture)), Width = 96, Height = 96 });
                    content.Children.Add(new TextBlock() { Text = title, HorizontalAlignment = HorizontalAlignment.Center });

                    Button button = new Button() { Content = content, Margin = new Thickness(5), Padding = new Thickness(5) };
                    // Each iteration has its own taskEntry variable, so every button starts the
                    // entry it was built for.
                    button.Click += (sender, e) => TaskStart(taskEntry);
                    yield return button;
                }
            }
            else if (item is FrmTextConfig)
            {
                string file = DataFile(((FrmTextConfig)item).File);
                // Shows the text file's content when it exists; otherwise the configured file name
                // itself is displayed.
                yield return new TextBlock() { Text = File.Exists(file) ? File.ReadAllText(file) : ((FrmTextConfig)item).File, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(5) };
            }
            else if (item is FrmRefConfig)
            {
                FrmRefConfig frmRef = (FrmRefConfig)item;
                Button button = new Button() { Content = frmRef.Text, Margin = new Thickness(5), Padding = new Thickness(5) };
                button.Click += (sender, e) => System.Diagnostics.Process.Start(DataFile(frmRef.File));
                yield return button;
            }
        }

        /// <summary>
        /// Joins the framework's AppProgram data folder with the file name and makes the result
        /// absolute; the absolute form is needed because the picture path is passed to new Uri,
        /// which rejects relative paths.
        /// </summary>
        private string DataFile(string file)
        {
            return Path.GetFullPath(framework.ServerAppDataFiles.GetTotalStringPathAndFileName(
                framework.GetDataPathFile(FrameworkConstants.EnumDataPathType.AppProgram, string.Empty, null), file));
        }

        #endregion

        #region // beh ulohy --------------------------------------------------------------------

        /// <summary>
        /// The order matters: the framework and start parameters are set first, the menu is cleared
        /// before the grid and label are handed over, Created runs only on the first start so the
        /// task can declare its GUI items and buttons, and only then are the rows and buttons
        /// built; UpdateLayout gives the controls real sizes before Init runs.
        /// </summary>
        private void TaskStart(TaskEntry taskEntry)
        {
            IModuleTask task;
            // Instances are cached per task type in the module, so reopening a task reuses the
            // same object and its state.
            bool created = module.IModulesAndTasks.TryGetValue(taskEntry.taskType, out task);
            if (!created)
            {
                // Needs a public parameterless constructor; the cast throws if the type does not
                // implement IModuleTask.
                task = (IModuleTask)Activator.CreateInstance(taskEntry.taskType);
                module.IModulesAndTasks[taskEntry.taskType] = task;
            }
            taskActual = task;

            task.Framework = framework;
            task.StartUpParams(taskEntry);
            TaskSpaceClear();
            task.GridTaskGlobal = taskSpace;
            task.MainLabel = infoLabelTask;

            // ve TaskOnCreate si uloha urci sve GUI polozky a tlacitka
            if (!created)
                task.AppMainAction(FrameworkConstants.EnumAppAction.Created);

            TaskSpaceBuild();
            ControlButtonsBuild();
            taskSpace.UpdateLayout();

            task.AppMainAction(FrameworkConstants.EnumAppAction.Init);
        }

        /// <summary>
        /// Sends Close and clears taskActual before the menu is shown; the instance stays cached in
        /// the module for the next start.
        /// </summary>
        private void TaskClose()
        {
            taskActual.AppMainAction(FrameworkConstants.EnumAppAction.Close);
            taskActual = null;
            MenuShow();
        }

        /// <summary>
        /// Leaves exactly one column so each row added by TaskSpaceBuild spans the full width.
        /// </summary>
        private void TaskSpaceClear()
        {
            taskSpace.Children.Clear();
            taskSpace.RowDefinitions.Clear();
            taskSpace.ColumnDefinitions.Clear();
            taskSpace.ColumnDefinitions.Add(new ColumnDefinition());
        }

        /// <summary>
        /// Plocha ulohy z TaskGUIItems: kazda polozka v jednom radku, Canvas vytvoreny a zapsany zpet do polozky, jinak jeji control.
        /// </summary>
        private void TaskSpaceBuild()
        {
            // Rows follow the items' number order, not the dictionary order.
            foreach (TaskGUIItem item in taskActual.TaskGUIItems.Values.OrderBy(item => item.number))
            {
                taskSpace.RowDefinitions.Add(new RowDefinition()
                {
                    Height = item.height == int.MaxValue ? new GridLength(1, GridUnitType.Star) : new GridLength(item.height)
                });

                FrameworkElement element = item.control;
                // Tested bitwise, so the Canvas flag can be combined with others; the canvas is
                // created once and stored back in the item, so a cached task started again gets
                // the same canvas, and the item's control is then not used.
                if ((item.guiItem & EnumGUIItem.Canvas) != 0)
                {
                    if (item.canvas == null)
                        item.canvas = CanvasCreate(item.number);
                    element = item.canvas;
                }

                // An item without an element still keeps its empty row.
                if (element != null)
                {
                    // Count - 1 is the index of the row added just above for this item.
                    Grid.SetRow(element, taskSpace.RowDefinitions.Count - 1);
                    taskSpace.Children.Add(element);
                }
            }
        }

        /// <summary>
        /// ClipToBounds keeps drawing inside the canvas row. The handlers pass the position
        /// relative to the canvas and the item number, so a task with several canvases can tell
        /// them apart, and they call whatever task is current when the event fires.
        /// </summary>
        private Canvas CanvasCreate(EnumNumber number)
        {
            Canvas canvas = new Canvas() { ClipToBounds = true };
            canvas.MouseMove += (sender, e) => taskActual?.AppMouseCanvasPosition(FrameworkConstants.EnumMouseAction.Move, e.GetPosition(canvas), number);
            canvas.MouseDown += (sender, e) => taskActual?.AppMouseCanvasPosition(FrameworkConstants.EnumMouseAction.Down, e.GetPosition(canvas), number);
            canvas.MouseUp += (sender, e) => taskActual?.AppMouseCanvasPosition(FrameworkConstants.EnumMouseAction.Up, e.GetPosition(canvas), number);
            canvas.MouseWheel += (sender, e) => taskActual?.AppMouseCanvasWheel(FrameworkConstants.EnumMouseAction.Wheel, e.Delta, number);
            return canvas;
        }

        #endregion

        #region // tlacitka ulohy ---------------------------------------------------------------

        /// <summary>
        /// Radky tlacitek z ControlButtonsToGUI(0) a (1); "XXXXX" je mezera.
        /// </summary>
        internal void ControlButtonsBuild()
        {
            // With the menu shown there is no task, so a framework request to refresh the buttons
            // does nothing.
            if (taskActual == null)
                return;
            // Row 0 fills the first button panel and row 1 the second.
            ButtonsRow(buttonsFirst, taskActual.ControlButtonsToGUI(0));
            ButtonsRow(buttonsSecond, taskActual.ControlButtonsToGUI(1));
        }

        private void ButtonsRow(StackPanel panel, string[] buttonNames)
        {
            // Cleared first, so a rebuild replaces the old buttons; a null list leaves the row
            // empty.
            panel.Children.Clear();
            if (buttonNames == null)
                return;
            foreach (string buttonName in buttonNames)
            {
                if (buttonName == buttonSeparator)
                {
                    panel.Children.Add(new Border() { Width = 12 });
                    continue;
                }
                Button button = new Button() { Tag = buttonName, Content = ButtonText(buttonName), Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2) };
                // The click reads the name from Tag, so the handling depends on the button name
                // and not on its displayed text.
                button.Click += (sender, e) => TaskButtonClick((string)((Button)sender).Tag);
                panel.Children.Add(button);
            }
        }

        private string ButtonText(string buttonName)
        {
            // The caption is looked up under the button name in the task's text section, falling
            // back to the name itself.
            return FrameworkCommon.GetText(buttonName, TaskSection, null, null, FrameworkCommon.EnumGetText.NNN) ?? buttonName;
        }

        private string TaskSection
        {
            // The task's Name description item serves as the text section for its buttons,
            // description and title.
            get { return (string)taskActual.TaskDescItemGet(EnumTaskDescItem.Name); }
        }

        private void TaskButtonClick(string buttonName)
        {
            switch (buttonName)
            {
                // Returns without forwarding to the task, since TaskClose has already sent Close
                // and cleared taskActual.
                case "Back":
                    TaskClose();
                    return;
                case "FullScr":
                    FullScreen();
                    // Relayout right after the style change so the task sees the new sizes before
                    // it receives the button.
                    taskSpace.UpdateLayout();
                    break;
                case "Info":
                    // Uses the task's Desc text, or the general NoDesc text when it has none; the
                    // caption falls back to the section name.
                    MessageBox.Show(FrameworkCommon.GetText("Desc", TaskSection, null, null, FrameworkCommon.EnumGetText.NNN)
                        ?? FrameworkCommon.GetText("NoDesc", null, null, null, FrameworkCommon.EnumGetText.NNN),
                        FrameworkCommon.GetText("Title", TaskSection, null, null, FrameworkCommon.EnumGetText.NNN) ?? TaskSection, MessageBoxButton.OK);
                    break;
            }
            // Every button except Back reaches the task, FullScr and Info included, after the
            // window has done its own part.
            taskActual.AppButton(buttonName);
        }

        #endregion

        #region // globalni tlacitka, velikost, klavesy ----------------------------------------

        /// <summary>
        /// Global buttons are handled by the window alone and are not passed to the task; any other
        /// button is ignored.
        /// </summary>
        private void GlobalButtonClick(FrameworkConstants.MainControlButton button)
        {
            switch (button)
            {
                case FrameworkConstants.MainControlButton.Info:
                    MessageBox.Show(module.Info, module.DialogText, MessageBoxButton.OK);
                    break;
                case FrameworkConstants.MainControlButton.FullScr:
                    FullScreen();
                    break;
            }
        }

        private void GlobalButtonExtraClick(FrameworkConstants.EnumExtraMainButtons button)
        {
            switch (button)
            {
                case FrameworkConstants.EnumExtraMainButtons.User:
                    // Each extra button opens the same dialog with a different set of enabled
                    // parts; User combines two of them.
                    FrameworkConfig(FrameworkConstants.EnumConfigEnable.UserCode | FrameworkConstants.EnumConfigEnable.UserInfo);
                    break;
                case FrameworkConstants.EnumExtraMainButtons.Cfg:
                    FrameworkConfig(FrameworkConstants.EnumConfigEnable.Monitor);
                    break;
                case FrameworkConstants.EnumExtraMainButtons.Msg:
                    FrameworkConfig(FrameworkConstants.EnumConfigEnable.Message);
                    break;
            }
        }

        private void FrameworkConfig(FrameworkConstants.EnumConfigEnable configEnable)
        {
            DlgFrameworkConfig dlg = new DlgFrameworkConfig() { Owner = this };
            dlg.Framework = framework;
            dlg.ConfigEnable = configEnable;
            // Settings are saved and the user is checked again only when ShowDialog returns true.
            if (dlg.ShowDialog() == true)
            {
                framework.UserSetupsSave();
                framework.UserCheck();
            }
        }

        private void FullScreen()
        {
            // The current WindowStyle decides the direction of the toggle. Before going borderless
            // the window is set to Normal so that the Maximized applied afterwards takes effect
            // with the borderless style.
            if (WindowStyle != WindowStyle.None)
            {
                WindowState = WindowState.Normal;
                WindowStyle = WindowStyle.None;
                WindowState = WindowState.Maximized;
            }
            else
            {
                WindowStyle = WindowStyle.SingleBorderWindow;
                WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// Whole-window resizes reach the task as App; task-space resizes are reported separately
        /// from the constructor.
        /// </summary>
        private void WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            taskActual?.AppSizeChange(FrameworkConstants.EnumSizeChange.App);
        }

        private void WindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Preview events tunnel from the window down, so the task sees each key before a
            // focused child control handles it.
            taskActual?.AppKey(FrameworkConstants.EnumKeyAction.Down, e.Key);
        }

        private void WindowPreviewKeyUp(object sender, KeyEventArgs e)
        {
            taskActual?.AppKey(FrameworkConstants.EnumKeyAction.Up, e.Key);
        }

        #endregion
    }
}
