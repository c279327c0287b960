/*
 * Runs a Hess or Weiss screen test. For each generated point, a stimulus is shown and the patient
 * moves a mouse-driven marker to where they see it, and the marker position is stored in degrees
 * for the eye being measured. TaskOnUserButton handles both real button presses and internal
 * calls. During a measurement, control goes TotalStart, then EyeStart (left eye first), then
 * PointNext and PointConfirm over the points, then the next eye, and finally TotalEnd. The state
 * shared across these steps is points, pointActual, taskEye, eyeDone, markerPos, markerAngle,
 * torsion, pointsConfiguration and dataLoaded. Finished data is saved to the current patient in
 * TaskOnFinish and shown as a chart (Result) or a table (Table).
 */
using FrameworkClasses.Common;
using FrameworkClasses.Common.WIN;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.TaskBase;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using WindowsDiagnostics01;

namespace Module.Tasks.TaskHessScreen
{
	public partial class TaskHessScreenMain : TaskClassBase<TaskHessScreenSetup, TaskParamsBase>
	{
		/// <summary>
		/// Serves as the internal name, the display name, the storage device name and the filter
		/// DBLoad uses to pick saved devices.
		/// </summary>
		public const string TaskInternalName = DiagConsts.HessScreen;

		// Hess - jen bodovy stimul, Weiss - volba stimulu (i s rameny pro torzi, jen s extra skupinou licence)
		public enum EnumTestType { Hess, Weiss }
		/// <summary>
		/// Static, so both sub-tasks share it; TaskOnInit sets it from the launched entry, and
		/// TotalStart reads it when deciding on torsion.
		/// </summary>
		public static EnumTestType testType = EnumTestType.Hess;

		/// <summary>
		/// These strings must match the names given to ControlButtonsSet; for the two Start
		/// buttons, the text after the first five characters becomes the eye label, so "StartOL"
		/// shows as "OL".
		/// </summary>
		private const string buttonResult = "Result";
		private const string buttonStartOL = "StartOL";
		private const string buttonStartOP = "StartOP";
		private const string buttonStepBack = "StepBack";
		private const string buttonStepNext = "StepNext";
		private const string buttonTotalEnd = "TotalEnd";

		/// <summary>
		/// Name of the device info group that holds the points configuration and stimulus type,
		/// written in TotalStart and read back in DBLoad.
		/// </summary>
		private const string taskParamsGroup = "TaskParams";

		/// <summary>
		/// The subTask strings are compared with EnumTestType names in TaskOnInit, so they must
		/// stay equal to those names.
		/// </summary>
		public static TaskEntry[] TaskEntries = new TaskEntry[] {
			new TaskEntry() { subTask = EnumTestType.Hess.ToString(), pictureName = "HessScreen/01TaskButtonsPics/HessScreenPic" },
			new TaskEntry() { subTask = EnumTestType.Weiss.ToString(), pictureName = "HessScreen/01TaskButtonsPics/HessScreenPic" } };

		/// <summary>
		/// Registers the task description, both button sets, the single canvas, the configuration
		/// tabs, the storage device name and the five measurement lists that GetList reads later by
		/// name.
		/// </summary>
		protected override void TaskOnCreate()
		{
			//Základní informace o úloze
			TaskDescItemAdd(EnumTaskDescItem.InternalName, TaskInternalName);
			TaskDescItemAdd(EnumTaskDescItem.Created, DateTime.ParseExact("2026y12m10d", TaskConstants.formatDate, null));
			TaskDescItemAdd(EnumTaskDescItem.Version, TaskConstants.VersionPackAge(TaskConstants.EnumTaskVersionType.Version1, (int)TaskConstants.EnumTaskVersionSubType.None));
			TaskDescItemAdd(EnumTaskDescItem.Name, TaskInternalName);

			//Nastavení tlačítek pro akce
			InfoItemsDefault = TaskConstants.EnumInfoItemDefault.Patient | TaskConstants.EnumInfoItemDefault.Title | TaskConstants.EnumInfoItemDefault.DateTime | TaskConstants.EnumInfoItemDefault.Task;
			ControlButtonsSet(EnumNumber.First, "Measure", "XXXXX", buttonResult, "Table", "XXXXX", "Picture", "Print", "XXXXX", "Info", "Settings", "XXXXX", "DBPatient", "DBLoad", "DBSave", "XXXXX",
																			 "FullScr", "Back");
			// The second set holds the measurement buttons; TaskOnInit disables them, and they are
			// enabled only while a measurement runs.
			ControlButtonsSet(EnumNumber.Second, buttonStartOL, buttonStartOP, "XXXXX", buttonStepBack, buttonStepNext, "XXXXX", buttonTotalEnd);
			taskGUIItems[EnumNumber.First] = new TaskGUIItem() { number = EnumNumber.First, guiItem = EnumGUIItem.Canvas };

			TabConfigItemsAdd(new EvtaDor.DialogsSimple.TabControlItemInfo() { tabName = Text("APDlgCfgTit"), tabContent = "/HessScreen/HessScreenConfig.xaml", mainControlName = "HessScreenTabConfig01" });
			TabConfigItemsAdd(new EvtaDor.DialogsSimple.TabControlItemInfo() { tabName = FrameworkCommon.GetText("Title", FrameworkUtils.ColorGlasses.GlassesConsts.TextIdent), tabContent = "/ColorGlasses/ColorGlassesConfigUC.xaml", dataToFromPage = new object[] { FrameworkUtils.ColorGlasses.GlassesMain.setup } });

			// The storage is opened and named here so that DBLoad, DBSave and SaveToActualPatient
			// all work against this task's device.
			UniversalStorageV4.AppExt.UniStoreSimple.Storage.Open();
			UniversalStorageV4.AppExt.UniStoreSimple.Storage.DeviceName = TaskInternalName;

			MeasureData.AddListNames(DiagConsts.stimulus, DiagConsts.patientLeft, DiagConsts.patientRight, DiagConsts.patientLeftRot, DiagConsts.patientRightRot);
		}

		protected override void TaskOnInit()
		{
			// obe podulohy sdili jednu instanci ulohy, typ testu podle prave spustene
			testType = (taskEntry != null && taskEntry.subTask == EnumTestType.Weiss.ToString()) ? EnumTestType.Weiss : EnumTestType.Hess;

			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			canvas.Children.Clear();

			InfoItemsAdd(0, infoEye, infoPoint, infoEyeDone);

			iFramework.ButtonsSetEnable(EnumNumber.Second, false);

			TaskAction(TaskConstants.EnumTaskAction.IntNew);
		}

		/// <summary>
		/// Sizes the canvas to the grid and redraws the current mode; in Measure, MeasureLayout
		/// must run again because the OutOfScreen flags depend on the canvas size.
		/// </summary>
		protected override void TaskOnSizeChange()
		{
			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			canvas.Width = TaskGridGlobal.ActualWidth;
			canvas.Height = TaskGridGlobal.ActualHeight;

			switch (taskMode)
			{
				case EnumTaskMode.Measure:
					MeasureLayout();
					MeasureDraw();
					break;
				case EnumTaskMode.Result:
					ResultDraw(false);
					break;
				case EnumTaskMode.Table:
					HessScreenTableResult.SizeChanged(canvas);
					break;
			}
		}

		protected override void TaskOnSettingChange()
		{
			// Sets the background from the glasses back colour, then redoes layout and drawing so
			// the other colours follow the new settings.
			taskGUIItems[EnumNumber.First].canvas.Background = XUtils.Graphics.Brushes.GetSolidColorBrush(FrameworkUtils.ColorGlasses.GlassesColors.GetColor(FrameworkUtils.ColorGlasses.GlassesColors.EnumTargetType.Back));
			TaskOnSizeChange();
		}

		protected override void TaskOnUserButton(string buttonName)
		{
			switch (buttonName)
			{
				case "Measure":
					SetMode(EnumTaskMode.Measure);
					// SetMode returns without changing the mode if the user cancels the warning
					// about loaded data, so this check stops the measurement from starting.
					if (taskMode != EnumTaskMode.Measure)
						return;
					iFramework.ButtonsSetEnable(EnumNumber.First, false);
					iFramework.ButtonsSetEnable(EnumNumber.Second, true);
					TaskStep(EnumTaskStep.TotalStart);
					// "NewModeButons" is not a real button; it is a shared tail that marks the
					// pressed mode button (still held in buttonName) as active.
					goto case "NewModeButons";
				case buttonResult:
					SetMode(EnumTaskMode.Result);
					goto case "NewModeButons";
				case "Table":
					SetMode(EnumTaskMode.Table);
					goto case "NewModeButons";
				case "NewModeButons":
					iFramework.ControlButtonsState(EnumControlButtonState.VisibleStateToActiveState, buttonName, "Measure", buttonResult, "Table");
					break;
				case buttonStartOL:
				case buttonStartOP:
					// Eye-start buttons are ignored outside Measure mode.
					if (taskMode == EnumTaskMode.Measure)
					{
						taskEye = buttonName == buttonStartOL ? EnumTaskEye.EyeOL : EnumTaskEye.EyeOP;
						iFramework.ControlButtonsState(EnumControlButtonState.VisibleStateToActiveState, buttonName, buttonStartOL, buttonStartOP);
						infoEye.Value = buttonName.Substring(5);
						TaskStep(EnumTaskStep.EyeStart);
					}
					break;
				case buttonStepBack:
					TaskStep(EnumTaskStep.StepBack);
					break;
				case buttonStepNext:
					TaskStep(EnumTaskStep.StepNext);
					break;
				// Re-enables the main buttons, finishes the measurement and then switches to
				// Result; buttonName is rewritten so the Result button is the one highlighted.
				case buttonTotalEnd:
					iFramework.ButtonsSetEnable(EnumNumber.First, true);
					iFramework.ButtonsSetEnable(EnumNumber.Second, false);

					TaskStep(EnumTaskStep.TotalEnd);
					buttonName = buttonResult;
					goto case buttonResult;
				case "DBPatient":
					DBSelectPatient();
					break;

				case "DBLoad":
					// Only the first selected device is loaded.
					UniversalDataV4.ValuesInfos.DataValueInfoDevice[] device = DBSelectDeviceToLoad(TaskInternalName);

					if (device != null)
					{
						MeasureData.UserFromPatient(UniversalStorageV4.AppExt.UniStoreSimple.Storage.actualPatientDataValue);
						MeasureData.FromDevice(device[0]);
						MeasureData.SupVisionFromDevice(device[0]);

						MeasureData.TimeStart = device[0].DateTime;

						infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();

						// Starts from the setup default; if the stored item is missing or its text
						// is not an enum member name, the empty catch keeps that default.
						pointsConfiguration = TaskSetup.PointsConfiguration;
						try { pointsConfiguration = (TaskHessScreenSetup.EnumPointsConfiguration)Enum.Parse(typeof(TaskHessScreenSetup.EnumPointsConfiguration), MeasureData.Device.InfoGroups.Get(taskParamsGroup).Items.Get<DataValuePrimitiveString>(WindowsDiagnostics01.ConstantItems.Device.InfoGroups.TaskParamsDataNames.PointsConfiguration).Value); }
						catch { }

						// Marks the data as loaded so that a later switch to Measure first asks
						// before clearing it.
						dataLoaded = true;

						buttonName = buttonResult;
						goto case buttonResult;
					}
					break;

				case "DBSave":
					if (MeasureData.Device == null)
					{
						MessageBox.Show("Nejsou žádná data pro uložení", "!!! Chyba !!!");
						return;
					}

					// The device timestamp is replaced with the save time before storing.
					MeasureData.Device.DateTime = DateTime.Now;

					UniversalStorageV4.AppExt.UniStoreSimple.Storage.SaveWithProgressDevice(MeasureData.Device, "Uložení dat");

					infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();
					break;

				case "Picture":
					// Picture and Print are blocked during measurement and when there is no result
					// element to render.
					if (taskMode == EnumTaskMode.Measure || ResultElement() == null)
						return;

					FrameworkPrintOrPicture.LastDir = TaskSetup.SavePictureLastDir;
					FrameworkPrintOrPicture.ElementToImage(FrameworkPrintOrPicture.EnumTarget.ToFile, ResultElement(), FileNameResult());
					TaskSetup.SavePictureLastDir = FrameworkPrintOrPicture.LastDir;
					break;

				case "Print":
					if (taskMode == EnumTaskMode.Measure || ResultElement() == null)
						return;

					PrintDialog printDialog = new PrintDialog();
					if (printDialog.ShowDialog() == true)
					{
						// In Result mode, the chart is redrawn in mono colours if the setup asks
						// for it, laid out, printed, and then redrawn in normal colours.
						if (taskMode == EnumTaskMode.Result)
							ResultDraw(TaskSetup.PrintColorMono);
						ResultElement().UpdateLayout();
						printDialog.PrintVisual(ResultElement(), FileNameResult());
						if (taskMode == EnumTaskMode.Result)
							ResultDraw(false);
					}
					break;
			}
		}

		protected override TaskConstants.EnumTaskOnReturn TaskOnNew(TaskConstants.EnumTaskAction action)
		{
			// A new task starts in Result mode; the returned flags include MeasureBegin.
			SetMode(EnumTaskMode.Result);

			return TaskConstants.EnumTaskOnReturn.None | TaskConstants.EnumTaskOnReturn.MeasureBegin;
		}

		/// <summary>
		/// Closes the data, adds app and task info, and saves to the current patient with input
		/// blocked during the save; the patient info is refreshed only if the save succeeds.
		/// </summary>
		protected override TaskConstants.EnumTaskOnReturn TaskOnFinish(TaskConstants.EnumTaskAction action)
		{
			MeasureData.End();

			MeasureSetAppAndTaskInfo(true);

			iFramework.InputEnable = false;
			if (UniversalStorageV4.AppExt.UniStoreSimple.Storage.SaveToActualPatient(MeasureData.Device, null))
			{
				MeasureData.UserFromPatient(UniversalStorageV4.AppExt.UniStoreSimple.Storage.actualPatientDataValue);
				infoItemPatient.Value = UniversalStorageV4.AppExt.UniStoreSimple.Storage.GetActualPatientName();
			}
			iFramework.InputEnable = true;

			SetMode(EnumTaskMode.Result);

			return TaskConstants.EnumTaskOnReturn.OK;
		}

		private void SetMode(EnumTaskMode taskModeNew)
		{
			// The confirmation appears only when entering Measure with loaded data; Cancel leaves
			// the mode and data unchanged.
			if (taskModeNew == EnumTaskMode.Measure)
				if (dataLoaded)
					if (MessageBox.Show("Přechodem na měření budou načtená data vymazána\n(OK - Ano)", "!!! Varování !!!",
															MessageBoxButton.OKCancel) != MessageBoxResult.OK)
						return;

			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			taskMode = taskModeNew;

			if (taskMode == EnumTaskMode.Measure)
				dataLoaded = false;

			// The system cursor is hidden during measurement because the patient marker takes its
			// place.
			canvas.Cursor = taskMode == EnumTaskMode.Measure ? Cursors.None : null;
			MeasureHide();
			if (resultCanvas != null)
				resultCanvas.Visibility = taskMode == EnumTaskMode.Result ? Visibility.Visible : Visibility.Collapsed;
			// The table is always removed first; it is shown again only in Table mode, and only
			// when both eye lists exist.
			HessScreenTableResult.RemoveFromCanvas(canvas);

			switch (taskMode)
			{
				case EnumTaskMode.Measure:
					// Entering Measure clears the record of which eyes are done.
					eyeDone = infoEyeDone.Value = EnumTaskEye.None;
					break;
				case EnumTaskMode.Result:
					ResultDraw(false);
					break;
				case EnumTaskMode.Table:
					if (MeasureData.GetList(DiagConsts.patientLeft) != null && MeasureData.GetList(DiagConsts.patientRight) != null)
						HessScreenTableResult.ShowOnOff(canvas, MeasureData);
					break;
			}
		}

		private void TaskStep(EnumTaskStep stepType)
		{
			// Steps are ignored outside Measure mode, which also covers internal calls from
			// TaskOnUserButton.
			if (taskMode != EnumTaskMode.Measure)
				return;

			switch (stepType)
			{
				// Resets and restarts the data, then records the points configuration and stimulus
				// type on the device. Torsion is on only for Weiss with the PointWithLines01
				// stimulus and bit 0 of ExtraGroups set; otherwise it is off.
				case EnumTaskStep.TotalStart:
					MeasureData.DataReset();
					MeasureData.Start();
					MeasureData.TimeStart = timeOfTask.DateTimeStart;
					MeasureData.AddSet("Mereni");

					// parametry testu k datum (pro zobrazeni nactenych dat)
					pointsConfiguration = TaskSetup.PointsConfiguration;
					// stimul s rameny (torze) jen pro Weiss a s extra skupinou licence, jako v konfiguraci
					torsion = testType == EnumTestType.Weiss && TaskSetup.TypeStimulUser == Constants.EnumTypeStimulUser.PointWithLines01
						&& ((int)EvtaDor.Infos.InfoUserStatic.Info.ExtraGroups & 1) != 0;
					// The stimulus type is stored as PointWithLines01 only when torsion is on, and
					// as PicPointSimple01 otherwise.
					MeasureData.Device.InfoGroups.GetOrCreate(taskParamsGroup).Items.GetOrCreate<DataValuePrimitiveString>(WindowsDiagnostics01.ConstantItems.Device.InfoGroups.TaskParamsDataNames.PointsConfiguration).Value = pointsConfiguration.ToString();
					MeasureData.Device.InfoGroups.GetOrCreate(taskParamsGroup).Items.GetOrCreate<DataValuePrimitiveString>(WindowsDiagnostics01.ConstantItems.Device.InfoGroups.TaskParamsDataNames.TypeStimulUser).Value = (torsion ? Constants.EnumTypeStimulUser.PointWithLines01 : Constants.EnumTypeStimulUser.PicPointSimple01).ToString();

					// Each generated point's position in degrees is written to the stimulus list
					// under the point's name, which ResultDraw later reads.
					points = Constants.GenerateTestPoints(pointsConfiguration, TaskSetup.PointsAngleStep);
					DataValueInfoList listStimul = MeasureData.GetList(DiagConsts.stimulus);
					foreach (OnePoint point in points)
					{
						DataValuePoint2DDouble value = listStimul.Items.Add<DataValuePoint2DDouble>(point.name);
						value.ValueX = point.posX;
						value.ValueY = point.posY;
					}
					// Flags off-screen points before the first point is chosen, so that PointNext
					// can skip them.
					MeasureLayout();

					// Starts the left eye straight away.
					TaskOnUserButton(buttonStartOL);
					break;

				case EnumTaskStep.EyeStart:
					// Re-running an eye clears its earlier positions and rotations and removes it
					// from eyeDone; pointActual -1 makes PointNext land on the first on-screen
					// point.
					MeasureData.GetList(taskEye == EnumTaskEye.EyeOL ? DiagConsts.patientLeft : DiagConsts.patientRight).Items.RemoveAll();
					MeasureData.GetList(taskEye == EnumTaskEye.EyeOL ? DiagConsts.patientLeftRot : DiagConsts.patientRightRot).Items.RemoveAll();
					eyeDone &= ~taskEye;
					infoEyeDone.Value = eyeDone;
					pointActual = -1;
					PointNext();
					break;

				case EnumTaskStep.StepBack:
					// Goes back to the nearest earlier on-screen point; if there is none, the
					// current point stays. A later confirm overwrites that point's value through
					// GetOrCreate.
					for (int i = pointActual - 1; i >= 0; i--)
						if (!points[i].info.HasFlag(Constants.EnumPointInfo.OutOfScreen))
						{
							pointActual = i;
							MeasureDraw();
							break;
						}
					break;

				case EnumTaskStep.StepNext:
					// Marks the current point as not seen and moves on without storing a position
					// for it.
					if (pointActual >= 0 && pointActual < points.Count)
					{
						points[pointActual].info |= Constants.EnumPointInfo.NoVisibleStimul;
						PointNext();
					}
					break;

				case EnumTaskStep.TotalEnd:
					// Clearing taskEye makes PointConfirm and MeasureDraw ignore further input
					// before IntFinish.
					taskEye = EnumTaskEye.None;
					MeasureHide();
					TaskAction(TaskConstants.EnumTaskAction.IntFinish);
					break;
			}
		}

		// posun na dalsi bod na obrazovce, po poslednim bodu na dalsi oko, po obou ocich konec
		private void PointNext()
		{
			// Skips every OutOfScreen point. For example, with 9 points and pointActual 7, if
			// point 8 is off screen the index becomes 9 and this eye is finished.
			pointActual++;
			while (pointActual < points.Count && points[pointActual].info.HasFlag(Constants.EnumPointInfo.OutOfScreen))
				pointActual++;

			if (pointActual >= points.Count)
			{
				// The eye is marked done and the next unfinished eye is started, left before
				// right, or the test ends. This runs through TaskOnUserButton and TaskStep again,
				// so if no point is on screen, both eyes finish at once.
				eyeDone |= taskEye;
				infoEyeDone.Value = eyeDone;

				if (!eyeDone.HasFlag(EnumTaskEye.EyeOL))
					TaskOnUserButton(buttonStartOL);
				else if (!eyeDone.HasFlag(EnumTaskEye.EyeOP))
					TaskOnUserButton(buttonStartOP);
				else
					TaskOnUserButton(buttonTotalEnd);
				return;
			}

			// Clears the not-seen flag so a point revisited after StepBack can be recorded; each
			// new point starts with zero marker rotation.
			points[pointActual].info &= ~Constants.EnumPointInfo.NoVisibleStimul;
			markerAngle = 0;
			MeasureDraw();
		}

		// znacka pacienta sleduje mys, stisk tlacitka potvrdi polohu
		protected override void TaskOnCanvasMousePosition(FrameworkConstants.EnumMouseAction mouseAction, Point position, EnumNumber number)
		{
			// The marker follows every mouse position, and a button press confirms that position.
			if (taskMode != EnumTaskMode.Measure)
				return;

			markerPos = position;
			MarkerUpdate();

			if (mouseAction == FrameworkConstants.EnumMouseAction.Down)
				PointConfirm();
		}

		// kolecko mysi otaci znacku (torze)
		protected override void TaskOnCanvasMouseWheel(FrameworkConstants.EnumMouseAction mouseAction, int delta, EnumNumber number)
		{
			// Rotation works only with torsion; each wheel event turns the marker by one degree,
			// whatever the size of delta.
			if (taskMode != EnumTaskMode.Measure || !torsion)
				return;

			markerAngle += delta > 0 ? 1 : -1;
			MarkerUpdate();
		}

		// potvrzeni polohy znacky pacientem - ulozeni ve stupnich
		private void PointConfirm()
		{
			// Ignores clicks when no eye is active or the index is outside the points list.
			if (taskEye == EnumTaskEye.None || pointActual < 0 || pointActual >= points.Count)
				return;

			Point center = CanvasCenter();

			DataValuePoint2DDouble value = MeasureData.GetList(taskEye == EnumTaskEye.EyeOL ? DiagConsts.patientLeft : DiagConsts.patientRight).Items.GetOrCreate<DataValuePoint2DDouble>(points[pointActual].name);
			// Positions are stored relative to the canvas centre, with y flipped so that up is
			// positive, then converted from pixels to degrees.
			value.ValueX = PxToDeg(markerPos.X - center.X);
			value.ValueY = PxToDeg(center.Y - markerPos.Y);
			points[pointActual].info |= Constants.EnumPointInfo.Valid;

			if (torsion)
				MeasureData.GetList(taskEye == EnumTaskEye.EyeOL ? DiagConsts.patientLeftRot : DiagConsts.patientRightRot).Items.GetOrCreate<DataValuePrimitiveDouble>(points[pointActual].name).Value = markerAngle;

			PlaySound();
			PointNext();
		}

		private void PlaySound()
		{
			// Any failure to find or play the sound file is ignored.
			try { new System.Media.SoundPlayer(System.IO.Path.GetFullPath(iFramework.ServerAppDataFiles.GetTotalStringPathAndFileName(GetDataPathFile(FrameworkConstants.EnumDataPathType.PathModuleData), Constants.SoundFileName))).Play(); }
			catch { }
		}

		private string FileNameResult()
		{
			// Used as the image file name and the print job name, for example "Pacient (Hess)
			// [time]" when there is no user info.
			return (MeasureData.userInfo != null ? MeasureData.userInfo.AsStringForFileName() : "Pacient") + " (Hess) [" + XUtils.Time.TimeUtil01.DateTimeToStringIntFormat(MeasureData.TimeStart, (int)TaskSetup.DateTimeFormat) + "]";
		}
	}
}
