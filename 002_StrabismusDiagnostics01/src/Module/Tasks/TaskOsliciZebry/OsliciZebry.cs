/*
 * Runs a measurement on a WPF canvas over five spatial-frequency levels (in cpd) for the left eye,
 * the right eye or both. The examiner steps through an intro screen, the five levels and an end
 * screen, clicking zebra images; each click records that zebra's Range value under the current
 * frequency. TaskOnUserButton receives every button press, switches the display with SetMode and
 * drives the measurement through TaskStep. TaskStep builds the zebras with ZebryCreate and sets
 * them up per level with ZebrySetParams, which also chooses the list dataListDouble that
 * ZebraOnClick writes to. Results kept in MeasureData are shown as a table of per-frequency minima
 * or as a contrast chart in linear or log units, and can be exported to image files, saved to
 * patient storage or loaded from it.
 */
using FrameworkClasses.Common;
using FrameworkClasses.Common.WIN;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.TaskBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Module.Tasks.TaskOsliciZebry
{
	public partial class TaskOsliciZebry : TaskClassBase<TaskOsliciZebrySetup, TaskParamsBase>
	{
		/// <summary>
		/// Also used as the storage device name in TaskOnCreate and as the filter passed to
		/// DBSelectDeviceToLoad, so saved and loaded records are matched by this string.
		/// </summary>
		public const string TaskInternalName = "KontrastCit";

		private const string buttonGraphUnit = "GraphUnit";
		private const string buttonGraphLog = "GraphLog";
		/// <summary>
		/// The three start-button names must keep the five-character "Start" prefix:
		/// TaskOnUserButton takes Substring(5) to get "OL", "OP" or "OLP" and builds the
		/// EnumTaskEye name from it, e.g. "StartOLP" gives "EyeOLP".
		/// </summary>
		private const string buttonStartOL = "StartOL";
		private const string buttonStartOP = "StartOP";
		private const string buttonStartOLP = "StartOLP";
		private const string buttonStepBack = "StepBack";
		private const string buttonStepNext = "StepNext";
		private const string buttonTotalEnd = "TotalEnd";

		public static TaskEntry[] TaskEntries = new TaskEntry[] { new TaskEntry() { pictureName = "OsliciZebry/01TaskButtonsPics/OsliciZebryPic" } };

		protected override void TaskOnCreate()
		{
			//Základní informace o úloze
			TaskDescItemAdd(EnumTaskDescItem.InternalName, TaskInternalName);
			TaskDescItemAdd(EnumTaskDescItem.Created, DateTime.ParseExact("2017y02m22d", TaskConstants.formatDate, null));
			TaskDescItemAdd(EnumTaskDescItem.Version, TaskConstants.VersionPackAge(TaskConstants.EnumTaskVersionType.Version1, (int)TaskConstants.EnumTaskVersionSubType.None));
			TaskDescItemAdd(EnumTaskDescItem.Name, "Oslici-Zebry");

			//Nastavení tlačítek pro akce
			InfoItemsDefault = TaskConstants.EnumInfoItemDefault.Patient | TaskConstants.EnumInfoItemDefault.Title | TaskConstants.EnumInfoItemDefault.DateTime | TaskConstants.EnumInfoItemDefault.Task;
			// The first row holds the mode buttons (Measure, Table, both graphs), print, settings
			// and database actions. The second row holds the eye-start, stepping and end buttons;
			// TaskOnInit disables that row and only the Measure button enables it.
			ControlButtonsSet(EnumNumber.First, "Measure", "XXXXX", "Table", buttonGraphUnit, buttonGraphLog,
																			 "XXXXX", "Print", "XXXXX", "Info", "Settings", "XXXXX", "DBPatient", "DBLoad", "DBSave", "XXXXX",
																			 "FullScr", "Back");
			ControlButtonsSet(EnumNumber.Second, buttonStartOL, buttonStartOP, buttonStartOLP, "XXXXX", "XXXXX", buttonStepBack, buttonStepNext, "XXXXX", buttonTotalEnd);
			// All task visuals are children of this one canvas: the base picture, the zebra images
			// and their selection markers, the table and the chart. Only their visibility changes
			// between modes.
			taskGUIItems[EnumNumber.First] = new TaskGUIItem() { number = EnumNumber.First, guiItem = EnumGUIItem.Canvas };

			TabConfigItemsAdd(new EvtaDor.DialogsSimple.TabControlItemInfo() { tabName = Text("APDlgCfgTit"), tabContent = "/OsliciZebry/OsliciZebryConfig.xaml", mainControlName = "OsliciZebryTabConfig01" });

			// The storage device name must match TaskInternalName so that DBLoad offers only
			// records of this task.
			UniversalStorageV4.AppExt.UniStoreSimple.Storage.Open();
			UniversalStorageV4.AppExt.UniStoreSimple.Storage.DeviceName = TaskInternalName;

			// These three list names are the keys that every GetList call below uses for right,
			// left and both-eye results.
			MeasureData.AddListNames("PatientRight", "PatientLeft", "PatientRightLeft");
		}

		protected override void TaskOnInit()
		{
			// Removes any leftover visuals so that TaskOnNew and the Show methods re-add their
			// elements to an empty canvas.
			if (taskGUIItems[EnumNumber.First].canvas != null)
				taskGUIItems[EnumNumber.First].canvas.Children.Clear();

			InfoItemsAdd(0, infoTaskState, infoEye, infoCpd, infoEyeDone);

			taskGUIItems[EnumNumber.First].canvas.Background = TaskSetup.BackgroundColor.Brush;

			// The measurement buttons stay unusable until the Measure button enables them, so
			// TaskStep is not reached from them in a display mode.
			iFramework.ButtonsSetEnable(EnumNumber.Second, false);

			TaskAction(TaskConstants.EnumTaskAction.IntNew);
		}

		protected override void TaskOnSizeChange()
		{
			// Fits the base picture into the first grid cell with a 20-pixel margin while keeping
			// its aspect ratio. For example, a 1220×620 cell with a 1000×600 picture gives
			// min(1.2, 1.0) = 1.0. Zebras read this scale only inside ZebryCreate, so a resize
			// during a measurement does not move them until the next TotalStart.
			scale = Math.Min((TaskGridGlobal.ColumnDefinitions[0].ActualWidth - 20) / basePicSize.X, (TaskGridGlobal.RowDefinitions[0].ActualHeight - 20) / basePicSize.Y);

			taskGUIItems[EnumNumber.First].canvas.Width = imageBase.Width = basePicSize.X * scale;
			taskGUIItems[EnumNumber.First].canvas.Height = imageBase.Height = basePicSize.Y * scale;

			// The table and the chart follow the new size only while they are visible; a hidden
			// one gets its size when ShowTable or ShowGraph adds it to the canvas.
			if (taskMode == EnumTaskMode.Table && tableElement != null && tableElement.Visibility == Visibility.Visible)
			{
				tableElement.Width = basePicSize.X * scale;
				tableElement.Height = basePicSize.Y * scale;
			}

			if (taskMode == EnumTaskMode.GraphUnit || taskMode == EnumTaskMode.GraphLog)
				if (chartElement != null && chartElement.Visibility == Visibility.Visible)
				{
					chartElement.Width = basePicSize.X * scale;
					chartElement.Height = basePicSize.Y * scale;
				}
		}

		protected override void TaskOnUserButton(string buttonName)
		{

			// The mode cases jump to "NewModeButons" with goto case, which highlights whichever
			// button is in buttonName. TotalEnd and DBLoad overwrite buttonName with "Table"
			// before jumping, so the Table button becomes active, not the button that was pressed.
			switch (buttonName)
			{
				case "Measure":
					iFramework.ButtonsSetEnable(EnumNumber.First, false);
					iFramework.ButtonsSetEnable(EnumNumber.Second, true);
					SetMode(EnumTaskMode.Measure);
					// If SetMode was cancelled because loaded data would be cleared, taskMode is
					// not Measure and TaskStep returns at once. The button rows have already been
					// switched at that point.
					TaskStep(EnumTaskStep.TotalStart);
					goto case "NewModeButons";
				case "Table":
					SetMode(EnumTaskMode.Table);
					goto case "NewModeButons";
				case buttonGraphUnit:
					SetMode(EnumTaskMode.GraphUnit);
					goto case "NewModeButons";
				case buttonGraphLog:
					SetMode(EnumTaskMode.GraphLog);
					goto case "NewModeButons";
				case "NewModeButons":
					iFramework.ControlButtonsState(EnumControlButtonState.VisibleStateToActiveState, buttonName, "Measure", "Table", buttonGraphUnit, buttonGraphLog);
					break;
				case buttonStartOL:
				case buttonStartOP:
				case buttonStartOLP:
					// A new eye run can only begin before the first step or after the End screen,
					// so pressing a start button in the middle of the levels is ignored.
					if ((infoTaskState.Value == EnumTaskState.None) || (infoTaskState.Value == EnumTaskState.End))
					{
						taskEye = (EnumTaskEye)Enum.Parse(typeof(EnumTaskEye), "Eye" + buttonName.ToString().Substring(5));
						iFramework.ControlButtonsState(EnumControlButtonState.VisibleStateToActiveState, buttonName, buttonStartOL, buttonStartOP, buttonStartOLP);
						infoEye.Value = buttonName.Substring(5);
						TaskStep(EnumTaskStep.GameStart);
					}
					break;
				case buttonStepBack:
					TaskStep(EnumTaskStep.StepBack);
					break;
				case buttonStepNext:
					TaskStep(EnumTaskStep.StepNext);
					break;
				case buttonTotalEnd:
					iFramework.ButtonsSetEnable(EnumNumber.First, true);
					iFramework.ButtonsSetEnable(EnumNumber.Second, false);

					// TotalEnd finishes the task through TaskAction(IntFinish), which leaves
					// taskMode as it is. Jumping to "Table" then switches the view to the result
					// table.
					TaskStep(EnumTaskStep.TotalEnd);
					buttonName = "Table";
					goto case "Table";
				case "DBPatient":
					DBSelectPatient();
					break;

				case "DBLoad":
					// Only the first selected device record is loaded. Setting dataLoaded makes a
					// later switch to Measure ask for confirmation before the loaded data is
					// overwritten.
					UniversalDataV4.ValuesInfos.DataValueInfoDevice[] device = DBSelectDeviceToLoad(TaskInternalName);

					if (device != null)
					{
						MeasureData.UserFromPatient(UniversalStorageV4.AppExt.UniStoreSimple.Storage.actualPatientDataValue);
						MeasureData.FromDevice(device[0]);
						MeasureData.SupVisionFromDevice(device[0]);

						MeasureData.TimeStart = device[0].DateTime;

						infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();

						dataLoaded = true;

						buttonName = "Table";
						goto case "Table";
					}
					break;

				case "DBSave":
					if (MeasureData.Device == null)
					{
						MessageBox.Show("Nejsou žádná data pro ulození1", "!!! Chyba !!!");
						return;
					}
												
					// The record is stamped with the save time, which replaces the measurement
					// start time in the stored device.
					MeasureData.Device.DateTime = DateTime.Now;

					UniversalStorageV4.AppExt.UniStoreSimple.Storage.SaveWithProgressDevice(MeasureData.Device, "Uložení dat");

				infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();

				break;
				case "Print":
					// Nothing can be exported from the measurement view. The file name combines
					// the patient's file-safe name, or "Pacient" if there is none, with the
					// measurement start time in the configured format.
					if (taskMode == EnumTaskMode.Measure)
						return;

					string fileName = (MeasureData.userInfo != null ? MeasureData.userInfo.AsStringForFileName() : "Pacient") + " (Kontrastni citlivost) [" + XUtils.Time.TimeUtil01.DateTimeToStringIntFormat(MeasureData.TimeStart, (int)TaskSetup.DateTimeFormat) + "]";

					if (taskMode == EnumTaskMode.Table)
					{
						// Tables and graphs each keep their own last export directory. The
						// directory is handed to the exporter and read back afterwards, so the
						// next export of the same kind opens where this one ended.
						FrameworkPrintOrPicture.LastDir = TaskSetup.SaveLastDirTable;
						FrameworkPrintOrPicture.ElementToImage(FrameworkPrintOrPicture.EnumTarget.ToFile, tableElement, fileName);
						TaskSetup.SaveLastDirTable = FrameworkPrintOrPicture.LastDir;
					}

					if (taskMode == EnumTaskMode.GraphUnit || taskMode == EnumTaskMode.GraphLog)
					{
						FrameworkPrintOrPicture.LastDir = TaskSetup.SaveLastDirGraph;
						FrameworkPrintOrPicture.ElementToImage(FrameworkPrintOrPicture.EnumTarget.ToFile, chartElement, fileName);
						TaskSetup.SaveLastDirGraph = FrameworkPrintOrPicture.LastDir;
					}
					break;
			}
		}

		protected override void TaskOnSettingChange()
		{
			taskGUIItems[EnumNumber.First].canvas.Background = TaskSetup.BackgroundColor.Brush;
			// The chart is rebuilt rather than restyled, because ShowGraph reads line colours,
			// widths and font sizes from TaskSetup only while building it.
			if (chartElement != null && chartElement.Visibility == Visibility.Visible) ShowGraph();
		}

		protected override TaskConstants.EnumTaskOnReturn TaskOnNew(TaskConstants.EnumTaskAction action)
		{
			// The base picture is added once, at z-index 1000. That puts it above the zebra images
			// (100+i) and below their selection markers (1100+i).
			if (!taskGUIItems[EnumNumber.First].canvas.Children.Contains(imageBase))
			{
				taskGUIItems[EnumNumber.First].canvas.Children.Add(imageBase);
				Canvas.SetZIndex(imageBase, 1000);
				Canvas.SetLeft(imageBase, 0);
				Canvas.SetTop(imageBase, 0);
			}

			infoTaskState.Value = EnumTaskState.None;

			// TaskStep relies on infoTaskState being None here, so that the first StepNext of a
			// run leads to the intro screen.
			return TaskConstants.EnumTaskOnReturn.None | TaskConstants.EnumTaskOnReturn.MeasureBegin;
		}

		protected override TaskConstants.EnumTaskOnReturn TaskOnFinish(TaskConstants.EnumTaskAction action)
		{
			// Finishing ends the data set and saves it to the currently selected patient. Input is
			// blocked while saving. Only a successful save refreshes the patient shown in
			// MeasureData and in the info bar.
			imageBase.Source = null;

			MeasureData.End();

			MeasureSetAppAndTaskInfo(true);

			iFramework.InputEnable = false;
			if (UniversalStorageV4.AppExt.UniStoreSimple.Storage.SaveToActualPatient(MeasureData.Device, null))
			{
				MeasureData.UserFromPatient(UniversalStorageV4.AppExt.UniStoreSimple.Storage.actualPatientDataValue);
				infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();
			}
			iFramework.InputEnable = true;

			SetMode(EnumTaskMode.Table);

			return TaskConstants.EnumTaskOnReturn.None | TaskConstants.EnumTaskOnReturn.MeasureBegin;
		}

		private void SetMode(EnumTaskMode taskModeNew)
		{
			// With loaded data, entering Measure needs an OK; on Cancel the method returns before
			// anything changes, so the previous mode and visuals stay.
			if (taskModeNew == EnumTaskMode.Measure)
				if (dataLoaded)
					if (MessageBox.Show("Přechodem na měření budou načtená data vymazána\n(OK - Ano)", "!!! Varování !!!",
															MessageBoxButton.OKCancel) != MessageBoxResult.OK)
						return;

			taskMode = taskModeNew;

			// Exactly one of the base picture, the table or the chart is visible, chosen by the
			// new mode. The null checks cover a table or chart that has not been built yet.
			imageBase.Visibility = taskMode == EnumTaskMode.Measure ? Visibility.Visible : Visibility.Collapsed;
			if (tableElement != null)
				tableElement.Visibility = taskMode == EnumTaskMode.Table ? Visibility.Visible : Visibility.Collapsed;
			if (chartElement != null)
				chartElement.Visibility = taskMode == EnumTaskMode.GraphUnit || taskMode == EnumTaskMode.GraphLog ? Visibility.Visible : Visibility.Collapsed;

			switch (taskMode)
			{
				case EnumTaskMode.Measure:
					// A new measurement starts with no eye marked as done. The End step then ORs
					// each finished eye into this value.
					infoEyeDone.Value = EnumTaskEye.None;
					break;
				case EnumTaskMode.Table:
					ShowTable();
					break;
				case EnumTaskMode.GraphUnit:
					ShowGraph(); break;
				case EnumTaskMode.GraphLog:
					ShowGraph(); break;
			}
		}

		private void TaskStep(EnumTaskStep stepType)
		{
			// Steps only act in Measure mode, so stepping buttons and TotalEnd do nothing once
			// another view is active.
			if (taskMode != EnumTaskMode.Measure)
				return;

			if (stepType == EnumTaskStep.TotalStart)
			{
				// TotalStart rebuilds the zebras at the current scale, starts a fresh data set,
				// and then starts the left eye by calling the StartOL button handler directly.
				ZebryCreate();

				MeasureData.DataReset();
				MeasureData.Start();
				MeasureData.TimeStart = timeOfTask.DateTimeStart;
				MeasureData.AddSet("Mereni");

				TaskOnUserButton(buttonStartOL);
			}

			if (stepType == EnumTaskStep.GameStart)
			{
				// Restarting an eye discards only that eye's earlier results. The state is reset
				// to None, and the switch below shows the None picture and hides the zebras.
				switch (taskEye)
				{
					case EnumTaskEye.EyeOL: MeasureData.GetList("PatientLeft").Items.RemoveAll(); break;
					case EnumTaskEye.EyeOP: MeasureData.GetList("PatientRight").Items.RemoveAll(); break;
					case EnumTaskEye.EyeOLP: MeasureData.GetList("PatientRightLeft").Items.RemoveAll(); break;
				}

				infoTaskState.Value = EnumTaskState.None;
			}

			if (stepType == EnumTaskStep.TotalEnd)
			{
				TaskAction(TaskConstants.EnumTaskAction.IntFinish);
				return;
			}

			// Back and Next move one enum value at a time and stop at None and End. For example,
			// StepNext from Intro reaches Game0, and StepBack from Game0 returns to Intro.
			if ((stepType == EnumTaskStep.StepBack) && (infoTaskState.Value > 0))
				infoTaskState.Value--;

			if ((stepType == EnumTaskStep.StepNext) && (infoTaskState.Value < EnumTaskState.End))
				infoTaskState.Value++;

			bool hide = false;

			switch (infoTaskState.Value)
			{
				case EnumTaskState.None:
					hide = true;
					infoCpd.Value = "---";
					imageBase.Source = LoadPicture("01ImageNone");
					break;
				case EnumTaskState.Intro:
					hide = true;
					infoCpd.Value = "---";
					imageBase.Source = LoadPicture("02ImageIntro");
					break;
				case EnumTaskState.Game0:
				case EnumTaskState.Game1:
				case EnumTaskState.Game2:
				case EnumTaskState.Game3:
				case EnumTaskState.Game4:
					// The level index is the fifth character of the state's name, e.g. "Game3"
					// gives 3. That index selects the frequency in cpdValues and the row set in
					// kontrasty used by ZebrySetParams.
					cpdValuesPos = Byte.Parse(infoTaskState.Value.ToString().Substring(4, 1));
					infoCpd.Value = cpdValues[cpdValuesPos].ToString();
					imageBase.Source = LoadPicture("04ImageGameTest");
					ZebrySetParams();
					break;
				case EnumTaskState.End:
					hide = true;
					infoCpd.Value = "---";
					imageBase.Source = LoadPicture("05ImageEnd");
					// Marks this eye as done; for example, finishing EyeOL and then EyeOP leaves
					// both flags set.
					infoEyeDone.Value |= taskEye;
					break;
			}

			// Every non-game screen hides the zebras and their markers, so clicks can only be
			// recorded on a game level.
			if (hide)
				foreach (OneZebra one in zebry)
					one.image.Visibility = one.imageSelect.Visibility = Visibility.Collapsed;
		}

		private void ZebryCreate()
		{
			foreach (OneZebra one in zebry)
			{
				// Visuals of the previous zebras are removed first, so repeated TotalStart calls
				// do not pile up images on the canvas.
				if (taskGUIItems[EnumNumber.First].canvas.Children.Contains(one.image))
					taskGUIItems[EnumNumber.First].canvas.Children.Remove(one.image);
				if (taskGUIItems[EnumNumber.First].canvas.Children.Contains(one.imageSelect))
					taskGUIItems[EnumNumber.First].canvas.Children.Remove(one.imageSelect);
			}
			zebry.Clear();

			// zebryPos is a two-dimensional array with four values per zebra, so Length / 4 gives
			// the number of rows. Each row is passed to OneZebra.Create together with the current
			// scale.
			for (int i = 0; i < zebryPos.Length / 4; i++)
			{
				OneZebra one = new OneZebra();
				zebry.Add(one);

				one.Create(scale, zebryPos[i, 0], zebryPos[i, 1], zebryPos[i, 2], zebryPos[i, 3]);

				if (!taskGUIItems[EnumNumber.First].canvas.Children.Contains(one.image))
				{
					taskGUIItems[EnumNumber.First].canvas.Children.Add(one.image);
					Canvas.SetZIndex(one.image, 100 + i);
				}
				Canvas.SetLeft(one.image, one.posX1);
				Canvas.SetTop(one.image, one.posY1);

				// The marker does not take mouse hits, so a click on a marked zebra still reaches
				// the zebra image underneath and can unmark it.
				one.imageSelect.IsHitTestVisible = false;
				one.imageSelect.Source = LoadPicture("ImageSelect");

				if (!taskGUIItems[EnumNumber.First].canvas.Children.Contains(one.imageSelect))
				{
					taskGUIItems[EnumNumber.First].canvas.Children.Add(one.imageSelect);
					Canvas.SetZIndex(one.imageSelect, 1100 + i);
				}
				Canvas.SetLeft(one.imageSelect, one.posX1);
				Canvas.SetTop(one.imageSelect, one.posY1);

				one.imageSelect.Visibility = Visibility.Collapsed;

				// The handler casts the sender to Image, and ZebraOnClick reads the OneZebra from
				// that image's Tag.
				one.image.MouseDown += (s, e) => ZebraOnClick(s as Image);
			}
		}

		private void ZebrySetParams()
		{
			double range = 0;
			// Converts one cycle of the current frequency into pixels. The angle 1/cpd degrees
			// goes through 2·tan, is multiplied by the patient distance, and then by the monitor's
			// pixels per unit width. For example, 3 cpd, a distance of 500 and 1920 px over a
			// width of 500 give 0.01164·500·3.84 ≈ 22.3.
			if (cpdValuesPos >= 0)
				range = 2 * Math.Tan(1f / cpdValues[cpdValuesPos] / 1f * Math.PI / 180f) * (float)TaskSetup.PatientDist * FrameworkStatic.SetupMonitor.Items.monitorParams.resWidth / FrameworkStatic.SetupMonitor.Items.monitorParams.sizeWidth;

			// Each zebra gets a contrast pair from row ran.Next() of the current level's kontrasty
			// table, which is reloaded once per level.
			ran.Reload();
			foreach (OneZebra one in zebry)
			{
				one.image.Visibility = cpdValuesPos < 0 ? Visibility.Collapsed : Visibility.Visible;
				one.imageSelect.Visibility = Visibility.Collapsed;

				if (cpdValuesPos >= 0)
				{
					int pos1 = ran.Next();

					one.SetParams(range, kontrasty[cpdValuesPos][pos1, 0], kontrasty[cpdValuesPos][pos1, 1]);
				}
			}

			if (cpdValuesPos >= 0)
			{
				UniversalDataV4.ValuesInfos.DataValueInfoList list = null;
				switch (taskEye)
				{
					case EnumTaskEye.EyeOL: list = MeasureData.GetList("PatientLeft"); break;
					case EnumTaskEye.EyeOP: list = MeasureData.GetList("PatientRight"); break;
					case EnumTaskEye.EyeOLP: list = MeasureData.GetList("PatientRightLeft"); break;
				}

				// The name is formatted with Czech culture, so 1.5 becomes "CPD 1,5", which
				// matches the names looked up by TableOneEye and GraphOneEye. Re-entering a level
				// clears that frequency's earlier clicks before the list is reused for new ones.
				string dataName = "CPD " + cpdValues[cpdValuesPos].ToString(System.Globalization.CultureInfo.GetCultureInfo("cs-CZ"));
				dataListDouble = (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == dataName);
				if (dataListDouble != null)
					dataListDouble.Values.Clear();
				dataListDouble = list.Items.GetOrCreate<UniversalDataV4.Values.DataValueListDouble>(dataName);
			}
		}

		private void ZebraOnClick(Image image)
		{
			// Clicking toggles the zebra. An unmarked zebra adds its Range to the current
			// frequency list and shows its marker. A marked zebra is unmarked only if its value is
			// still in the list.
			double pos = ((OneZebra)image.Tag).Range;

			if (((OneZebra)image.Tag).imageSelect.Visibility == Visibility.Collapsed)
			{
				if (dataListDouble != null)
					dataListDouble.Values.Add(pos);

				((OneZebra)image.Tag).imageSelect.Visibility = Visibility.Visible;
			}
			else
			{
				if (dataListDouble.Values.Contains(pos))
				{
					dataListDouble.Values.Remove(pos);
					((OneZebra)image.Tag).imageSelect.Visibility = Visibility.Collapsed;
				}
			}
		}

		private BitmapImage LoadPicture(string name)
		{
			// Pictures are resolved by name from the module image folder with ".png" appended, and
			// the path is made absolute before it is used as the URI.
			var str = System.IO.Path.GetFullPath(iFramework.ServerAppDataFiles.GetTotalStringPathAndFileName(GetDataPathFile(FrameworkConstants.EnumDataPathType.ModuleImages), name + ".png"));

			BitmapImage bi = new BitmapImage();
			bi.BeginInit();
			bi.UriSource = new Uri(str, UriKind.RelativeOrAbsolute);
			bi.EndInit();

			return bi;
		}

		private void ShowTable()
		{
			// The table grid is created once with six columns (a title column and five
			// frequencies) and four rows (a header and three eyes). Every call resets all cells to
			// "---" before filling them, so values left over from earlier data do not remain.
			if (table == null)
				table = XUtils.WPFTable.WPFTableMain.CreateEmptyTable(6, 4);

			XUtils.WPFTable.WPFTableMain.SetTextsDefaultToAll(table, "   ---   ");

			XUtils.WPFTable.WPFTableMain.SetTexts(table, XUtils.WPFTable.WPFTableMain.EnumTextsFlags.Titles |
																																		 XUtils.WPFTable.WPFTableMain.EnumTextsFlags.AutoSubTitlesAsClearName,
																																		 0, 0, " ", " 1.5 cpd ", "  3 cpd  ", "  6 cpd  ", "  12 cpd ", "  18 cpd ");

			XUtils.WPFTable.WPFTableMain.SetTexts(table, XUtils.WPFTable.WPFTableMain.EnumTextsFlags.Info |
																																		 XUtils.WPFTable.WPFTableMain.EnumTextsFlags.Titles,
																																		 0, 1, " OP  ", " OL  ", " OPL ");

			// The eye row order here (right, left, both) must match the row titles OP, OL, OPL set
			// just above.
			TableOneEye(1, MeasureData.GetList("PatientRight"));
			TableOneEye(2, MeasureData.GetList("PatientLeft"));
			TableOneEye(3, MeasureData.GetList("PatientRightLeft"));

			if (tableElement == null)
			{
				tableElement = XUtils.WPFTable.WPFTableMain.CreateVisibleTable(table, XUtils.WPFTable.WPFTableMain.EnumCreateFlags.HeaderUsed);
				tableElement.Background = Brushes.White;
			}

			string userInfo = "---";
			string info = "---";

			// A missing user or start time throws; the catch keeps "---" so the heading still
			// renders.
			try { userInfo = MeasureData.userInfo.Name + " (" + MeasureData.userInfo.Ident + ")"; }
			catch { userInfo = "---"; }

			try { info = XUtils.Time.TimeUtil01.DateTimeToString(MeasureData.TimeStart, ~XUtils.Time.TimeUtil01.EnumDateTimeFormat.Default) + " (...)"; }
			catch { info = "---"; }

			XUtils.WPFTable.WPFTableMain.Text.Text = userInfo + " / " + info;

			// The table is sized to the canvas only when it is first added; later sizes come from
			// TaskOnSizeChange.
			if (!taskGUIItems[EnumNumber.First].canvas.Children.Contains(tableElement))
			{
				taskGUIItems[EnumNumber.First].canvas.Children.Add(tableElement);
				tableElement.Width = taskGUIItems[EnumNumber.First].canvas.ActualWidth;
				tableElement.Height = taskGUIItems[EnumNumber.First].canvas.ActualHeight;
			}
		}

		private void TableOneEye(int row, UniversalDataV4.ValuesInfos.DataValueInfoList list)
		{
			if (list == null) return;

			// Columns 1–5 map to 1.5, 3, 6, 12 and 18 cpd. The list names must match those built
			// in ZebrySetParams.
			TableOneEyeValue(1, row, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 1,5"));
			TableOneEyeValue(2, row, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 3"));
			TableOneEyeValue(3, row, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 6"));
			TableOneEyeValue(4, row, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 12"));
			TableOneEyeValue(5, row, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 18"));
		}

		private void TableOneEyeValue(int col, int row, UniversalDataV4.Values.DataValueListDouble dataListDouble)
		{
			if (dataListDouble == null) return;
			if (dataListDouble.Values.Count == 0) return;

			// Each cell shows the smallest recorded value for that frequency with two decimals;
			// frequencies with no clicks keep "---".
			table[col, row].Text = "  " + dataListDouble.Values.Min().ToString("F2") + "  ";
		}

		private void ShowGraph()
		{
			// The chart is always rebuilt from scratch, because its Y axis depends on whether the
			// current mode is GraphUnit or GraphLog.
			if (chartElement != null)
			{
				if (taskGUIItems[EnumNumber.First].canvas.Children.Contains(chartElement))
					taskGUIItems[EnumNumber.First].canvas.Children.Remove(chartElement);
				chartElement = null;
			}

			if (chartElement == null)
			{
				chartElement = new System.Windows.Controls.DataVisualization.Charting.Chart() { FontSize = TaskSetup.GraphAxisTextSize, Background = XUtils.Graphics.Brushes.GetLinearGradientBrush(Colors.White) };

				var style = new Style(typeof(Grid));
				style.Setters.Add(new Setter(Grid.BackgroundProperty, Brushes.White));
				chartElement.PlotAreaStyle = style;

				// An X range of 0–20 holds all five frequencies, 1.5 through 18 cpd.
				chartElement.Axes.Add(new System.Windows.Controls.DataVisualization.Charting.LinearAxis() { Title = "Prostorová frekvence", Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.X, Minimum = 0, Maximum = 20, Interval = 5 });

				if (taskMode == EnumTaskMode.GraphUnit)
					chartElement.Axes.Add(new System.Windows.Controls.DataVisualization.Charting.LinearAxis() { ShowGridLines = true, Title = "Kontrast (unit)", Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.Y, Minimum = 0, Maximum = 1.000001f, Interval = 0.2f });
				else if (taskMode == EnumTaskMode.GraphLog)
					chartElement.Axes.Add(new System.Windows.Controls.DataVisualization.Charting.LinearAxis() { ShowGridLines = true, Title = "Kontrast (log unit)", Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.Y, Minimum = 0, Maximum = 2, Interval = 0.5 });

				// Series order OP, OL, OPL is indexed as 0, 1, 2 by the GraphOneEye calls below.
				chartElement.Series.Add(new System.Windows.Controls.DataVisualization.Charting.LineSeries() { Title = "OP", IndependentValueBinding = new Binding("Key"), DependentValueBinding = new Binding("Value") });
				chartElement.Series.Add(new System.Windows.Controls.DataVisualization.Charting.LineSeries() { Title = "OL", IndependentValueBinding = new Binding("Key"), DependentValueBinding = new Binding("Value") });
				chartElement.Series.Add(new System.Windows.Controls.DataVisualization.Charting.LineSeries() { Title = "OPL", IndependentValueBinding = new Binding("Key"), DependentValueBinding = new Binding("Value") });
			}

			string userInfo = "---";
			string info = "---";

			try { userInfo = MeasureData.userInfo.Name + " (" + MeasureData.userInfo.Ident + ")"; }
			catch { userInfo = "---"; }

			try { info = XUtils.Time.TimeUtil01.DateTimeToString(MeasureData.TimeStart, ~XUtils.Time.TimeUtil01.EnumDateTimeFormat.Default) + " (...)"; }
			catch { info = "---"; }

			chartElement.Title = new TextBlock() { Text = userInfo + " / " + info, FontSize = TaskSetup.GraphTitleTextSize, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center };

			GraphOneEye(0, TaskSetup.GraphLineColorOP.Brush, TaskSetup.GraphLineWidthOP, MeasureData.GetList("PatientRight"));
			GraphOneEye(1, TaskSetup.GraphLineColorOL.Brush, TaskSetup.GraphLineWidthOL, MeasureData.GetList("PatientLeft"));
			GraphOneEye(2, TaskSetup.GraphLineColorOPL.Brush, TaskSetup.GraphLineWidthOPL, MeasureData.GetList("PatientRightLeft"));

			// Layout is updated before the chart is placed on the canvas with the canvas's current
			// size.
			chartElement.UpdateLayout();

			if (!taskGUIItems[EnumNumber.First].canvas.Children.Contains(chartElement))
			{
				taskGUIItems[EnumNumber.First].canvas.Children.Add(chartElement);
				chartElement.Width = taskGUIItems[EnumNumber.First].canvas.ActualWidth;
				chartElement.Height = taskGUIItems[EnumNumber.First].canvas.ActualHeight;
			}
		}

		private void GraphOneEye(int pos, Brush brush, int width, UniversalDataV4.ValuesInfos.DataValueInfoList list)
		{
			if (list == null) return;

			// Line thickness and point colour come from the task settings for this eye and are
			// applied through styles on the series.
			var style0 = new Style(typeof(System.Windows.Shapes.Polyline));
			style0.Setters.Add(new Setter(System.Windows.Shapes.Polyline.StrokeThicknessProperty, (double)width));
			((System.Windows.Controls.DataVisualization.Charting.LineSeries)chartElement.Series[pos]).PolylineStyle = style0;

			var style1 = new Style(typeof(System.Windows.Controls.DataVisualization.Charting.LineDataPoint));
			style1.Setters.Add(new Setter(System.Windows.Controls.DataVisualization.Charting.LineDataPoint.BackgroundProperty, brush));
			((System.Windows.Controls.DataVisualization.Charting.LineSeries)chartElement.Series[pos]).DataPointStyle = style1;

			List<KeyValuePair<double, double>> data = new List<KeyValuePair<double, double>>();

			// The graph point keys are the numeric frequencies that match the list names, so
			// points are placed by cpd value on the X axis.
			TableOneEyeValue(1.5, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 1,5"), data);
			TableOneEyeValue(3, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 3"), data);
			TableOneEyeValue(6, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 6"), data);
			TableOneEyeValue(12, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 12"), data);
			TableOneEyeValue(18, (UniversalDataV4.Values.DataValueListDouble)list.Items.All.FirstOrDefault(item => item.Name == "CPD 18"), data);

			((System.Windows.Controls.DataVisualization.Charting.LineSeries)chartElement.Series[pos]).ItemsSource = data.ToArray();
		}

		private void TableOneEyeValue(double key, UniversalDataV4.Values.DataValueListDouble dataListDouble, List<KeyValuePair<double, double>> dataOut)
		{
			if (dataListDouble == null) return;
			if (dataListDouble.Values.Count == 0) return;

			// The plotted value is the smallest recorded value. In unit mode it is divided by 100
			// (45 gives 0.45). In log mode it becomes log10 (45 gives about 1.65); a value of 0 or
			// less is plotted unchanged.
			double round = dataListDouble.Values.Min();

			if (taskMode == EnumTaskMode.GraphUnit)
				round /= 100;
			else if (taskMode == EnumTaskMode.GraphLog && round > 0)
				round = Math.Log10(round);
			dataOut.Add(new KeyValuePair<double, double>(key, round));
		}
	}
}
