/*
 * Converts between degrees and canvas pixels using the monitor setup and the patient distance. It
 * draws the measurement screen (border, stimulus and patient marker) and the result chart, which
 * has a grid, stimulus and patient marks, and connecting lines for each eye. It works on the main
 * part's shared fields: points, pointActual, taskEye, markerPos, markerAngle, torsion and
 * resultCanvas. Every mark comes from CreateMark centred on its origin, so placing a mark sets its
 * centre.
 */
using FrameworkClasses.Common;
using FrameworkUtils.ColorGlasses;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using WindowsDiagnostics01;

namespace Module.Tasks.TaskHessScreen
{
	public partial class TaskHessScreenMain
	{
		#region prevody stupne - body obrazovky (monitor a vzdalenost pacienta z nastaveni)
		private double PxPerCm()
		{
			// The ratio of horizontal resolution to physical width is used for both axes; for
			// example, 1920 / 48 = 40.
			return SetupMonitorActual.monitorParams.resWidth / SetupMonitorActual.monitorParams.sizeWidth;
		}

		// stupne na rovine stinitka (tangenta) -> body
		private double DegToPx(double deg)
		{
			// Projects the angle onto a flat screen at patientDistance. For example, 10° at
			// distance 50 with 40 px/cm gives tan(10°) × 50 × 40 ≈ 353 px.
			return Math.Tan(deg * Math.PI / 180) * SetupMonitorActual.patientDistance * PxPerCm();
		}

		private double PxToDeg(double px)
		{
			// The inverse of DegToPx, so 353 px maps back to about 10°.
			return Math.Atan(px / PxPerCm() / SetupMonitorActual.patientDistance) * 180 / Math.PI;
		}

		private Point CanvasCenter()
		{
			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			// Based on the Width and Height set in TaskOnSizeChange, not on the actual rendered
			// size.
			return new Point(canvas.Width / 2, canvas.Height / 2);
		}
		#endregion

		#region mereni
		// body mimo plochu uvnitr okraje nelze zobrazit
		private void MeasureLayout()
		{
			// A point is flagged OutOfScreen if its pixel position falls inside the border strip.
			// For example, with a canvas 1000 wide and a 40 px border, x must lie between 40 and
			// 960.
			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			double border = TaskSetup.TestBorderSizeCm * PxPerCm();
			Point center = CanvasCenter();

			foreach (OnePoint point in points)
			{
				double x = center.X + DegToPx(point.posX);
				double y = center.Y - DegToPx(point.posY);
				if (x < border || x > canvas.Width - border || y < border || y > canvas.Height - border)
					point.info |= Constants.EnumPointInfo.OutOfScreen;
				else
					point.info &= ~Constants.EnumPointInfo.OutOfScreen;
			}
		}

		// stimul pro fixujici oko, znacka pacienta pro merene oko (barvy bryli)
		private void MeasureDraw()
		{
			// Removes the previous elements first so that repeated calls do not stack them;
			// nothing is drawn unless a valid point of an active eye is current.
			MeasureHide();
			if (taskMode != EnumTaskMode.Measure || taskEye == EnumTaskEye.None || pointActual < 0 || pointActual >= points.Count)
				return;

			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			OnePoint point = points[pointActual];
			Point center = CanvasCenter();
			double border = TaskSetup.TestBorderSizeCm * PxPerCm();

			// Math.Max keeps the rectangle size from going negative when the border is wider than
			// half the canvas.
			borderElement = new Rectangle()
			{
				Width = Math.Max(0, canvas.Width - 2 * border),
				Height = Math.Max(0, canvas.Height - 2 * border),
				Stroke = TaskSetup.TestBorderLineColor.Brush,
				StrokeThickness = TaskSetup.TestBorderLineWidth,
				IsHitTestVisible = false
			};
			canvas.Children.Add(borderElement);
			Canvas.SetLeft(borderElement, border);
			Canvas.SetTop(borderElement, border);

			// The stimulus and the patient marker use opposite glasses colours; for the left eye,
			// the stimulus takes the Right colour and the marker the Left colour.
			stimulElement = CreateMark(TaskSetup.TestStimulSizeCm, torsion, GlassesColors.GetColor(taskEye == EnumTaskEye.EyeOL ? GlassesColors.EnumTargetType.Right : GlassesColors.EnumTargetType.Left));
			canvas.Children.Add(stimulElement);
			Canvas.SetLeft(stimulElement, center.X + DegToPx(point.posX));
			Canvas.SetTop(stimulElement, center.Y - DegToPx(point.posY));

			userElement = CreateMark(TaskSetup.TestUserSizeCm, torsion, GlassesColors.GetColor(taskEye == EnumTaskEye.EyeOL ? GlassesColors.EnumTargetType.Left : GlassesColors.EnumTargetType.Right));
			canvas.Children.Add(userElement);
			// Places the new marker at the last mouse position and angle.
			MarkerUpdate();

			// For example, "3/9 (name)" for the third of nine points.
			infoPoint.Value = (pointActual + 1).ToString() + "/" + points.Count.ToString() + " (" + point.name + ")";
		}

		private void MeasureHide()
		{
			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			if (borderElement != null) canvas.Children.Remove(borderElement);
			if (stimulElement != null) canvas.Children.Remove(stimulElement);
			if (userElement != null) canvas.Children.Remove(userElement);
			borderElement = null;
			// Clearing the references lets MarkerUpdate and a second MeasureHide do nothing
			// safely.
			stimulElement = userElement = null;
			infoPoint.Value = "---";
		}

		private void MarkerUpdate()
		{
			if (userElement == null)
				return;

			Canvas.SetLeft(userElement, markerPos.X);
			Canvas.SetTop(userElement, markerPos.Y);
			// The angle is negated because a positive WPF rotation turns clockwise, so a positive
			// markerAngle turns the marker anticlockwise.
			userElement.RenderTransform = new RotateTransform(-markerAngle);
		}

		// bod (a ramena pro torzi) se stredem v pocatku
		private Canvas CreateMark(double sizeCm, bool wings, Color color)
		{
			// The disc has a diameter of sizeCm and is centred on the origin. The wings are a
			// horizontal bar through the centre, extending the wing length beyond each side; for
			// example, 1 cm with 2 cm wings at 40 px/cm gives a bar 200 px long.
			double size = sizeCm * PxPerCm();
			Brush brush = new SolidColorBrush(color);
			Canvas mark = new Canvas() { IsHitTestVisible = false };

			Ellipse ellipse = new Ellipse() { Width = size, Height = size, Fill = brush };
			mark.Children.Add(ellipse);
			Canvas.SetLeft(ellipse, -size / 2);
			Canvas.SetTop(ellipse, -size / 2);

			if (wings)
			{
				double length = size + 2 * TaskSetup.TestStimulWingLenghtCm * PxPerCm();
				double width = TaskSetup.TestStimulWingWidthCm * PxPerCm();
				Rectangle wing = new Rectangle() { Width = length, Height = width, Fill = brush };
				mark.Children.Add(wing);
				Canvas.SetLeft(wing, -length / 2);
				Canvas.SetTop(wing, -width / 2);
			}
			return mark;
		}
		#endregion

		#region vysledek - Hessuv graf obou oci
		private FrameworkElement ResultElement()
		{
			// Outside Table mode this returns resultCanvas, which is null until ResultDraw has run
			// once.
			return taskMode == EnumTaskMode.Table ? HessScreenTableResult.evalMatrixElement : resultCanvas;
		}

		private void ResultDraw(bool mono)
		{
			Canvas canvas = taskGUIItems[EnumNumber.First].canvas;
			// The result canvas is reused and cleared on every draw; it returns early while the
			// canvas size is still NaN.
			if (resultCanvas == null)
				resultCanvas = new Canvas() { IsHitTestVisible = false, Background = Brushes.White };
			if (!canvas.Children.Contains(resultCanvas))
				canvas.Children.Add(resultCanvas);
			resultCanvas.Children.Clear();
			resultCanvas.Visibility = taskMode == EnumTaskMode.Result ? Visibility.Visible : Visibility.Collapsed;

			if (double.IsNaN(canvas.Width) || double.IsNaN(canvas.Height))
				return;
			resultCanvas.Width = canvas.Width;
			resultCanvas.Height = canvas.Height;

			DataValueInfoList listStimul = MeasureData.GetList(DiagConsts.stimulus);
			// The chart range is at least 20° and grows with the largest stimulus coordinate. For
			// example, a maximum of 25 gives ceil(30 / 10) × 10 = 30, and a maximum of 10 gives
			// ceil(1.5) × 10 = 20.
			double maxDeg = 10;
			if (listStimul != null)
				foreach (DataValueExtBase item in listStimul.Items.All)
				{
					DataValuePoint2DDouble value = item as DataValuePoint2DDouble;
					if (value != null)
						maxDeg = Math.Max(maxDeg, Math.Max(Math.Abs(value.ValueX), Math.Abs(value.ValueY)));
				}
			int range = (int)Math.Ceiling((maxDeg + 5) / 10) * 10;

			double margin = 10;
			double textHeight = 30;
			// Two squares sit side by side with three margins, below two text lines. For example,
			// 1000 × 700 gives min(485, 620) = 485.
			double size = Math.Min((canvas.Width - 3 * margin) / 2, canvas.Height - 2 * margin - 2 * textHeight);
			if (size <= 0)
				return;

			string userInfo = "---";
			string info = "---";

			// The catch also handles a null userInfo.
			try { userInfo = TaskSetup.PacInfoShort ? MeasureData.userInfo.Name : MeasureData.userInfo.Name + " (" + MeasureData.userInfo.Ident + ")"; }
			catch { userInfo = "---"; }

			try { info = XUtils.Time.TimeUtil01.DateTimeToString(MeasureData.TimeStart, ~XUtils.Time.TimeUtil01.EnumDateTimeFormat.Default); }
			catch { info = "---"; }

			ResultText(userInfo + " / " + info, margin, margin);

			double top = margin + 2 * textHeight + size / 2;
			// With scale = size / (2 × range), the range fills half the square on each side; for
			// example, 485 / 40 ≈ 12.1 px per degree.
			ResultDrawEye(new Point(margin + size / 2, top), size / (2 * range), range, "Levé oko (OL)", listStimul, DiagConsts.patientLeft, DiagConsts.patientLeftRot, mono);
			ResultDrawEye(new Point(2 * margin + 1.5 * size, top), size / (2 * range), range, "Pravé oko (OP)", listStimul, DiagConsts.patientRight, DiagConsts.patientRightRot, mono);
		}

		private void ResultDrawEye(Point center, double scale, int range, string title, DataValueInfoList listStimul, string listName, string listRotName, bool mono)
		{
			double half = range * scale;

			HassScreenGrid grid = new HassScreenGrid();
			// Each integer degree is sorted into the 10°, 5° or 1° group, and it is drawn only if
			// TypeGrid contains every bit of the value needed for that group.
			for (int deg = -range; deg <= range; deg++)
			{
				GeometryGroup group = grid.geometryGroup1st;
				TaskHessScreenSetup.EnumTypeGrid need = TaskHessScreenSetup.EnumTypeGrid.Deg10Deg5Deg1;
				if (deg % 10 == 0)
				{
					group = grid.geometryGroup10st;
					need = TaskHessScreenSetup.EnumTypeGrid.Deg10;
				}
				else if (deg % 5 == 0)
				{
					group = grid.geometryGroup5st;
					need = TaskHessScreenSetup.EnumTypeGrid.Deg10Deg5;
				}
				if ((TaskSetup.TypeGrid & need) != need)
					continue;

				group.Children.Add(new LineGeometry(new Point(deg * scale, -half), new Point(deg * scale, half)));
				group.Children.Add(new LineGeometry(new Point(-half, deg * scale), new Point(half, deg * scale)));
			}
			// The grid is built around the origin, clipped to the chart square and moved to the
			// eye's centre; it is drawn only when ResultBackGridYes is set.
			grid.RectClip = new Rect(-half, -half, 2 * half, 2 * half);
			TransformGroup transform = new TransformGroup();
			transform.Children.Add(new TranslateTransform(center.X, center.Y));
			grid.RenderTransform = transform;
			if (TaskSetup.ResultBackGridYes)
				grid.Draw(resultCanvas, TaskSetup.ResultBackGridLevel);

			ResultText(title, center.X - half, center.Y - half - 30);

			DataValueInfoList listPatient = MeasureData.GetList(listName);
			DataValueInfoList listRot = MeasureData.GetList(listRotName);

			string[][] lines;
			// Connecting lines are drawn only for configurations that have an entry in typeLines.
			if (Constants.typeLines.TryGetValue(pointsConfiguration, out lines))
			{
				if (TaskSetup.ResultStimulLineYes && listStimul != null)
					ResultDrawLines(listStimul, lines, center, scale, mono ? Brushes.Gray : TaskSetup.ResultStimulLineColor.Brush, TaskSetup.ResultStimulLineSize);
				if (TaskSetup.ResultUserLineYes && listPatient != null)
					ResultDrawLines(listPatient, lines, center, scale, mono ? Brushes.Black : TaskSetup.ResultUserLineColor.Brush, TaskSetup.ResultUserLineSize);
			}

			if (listStimul != null)
				foreach (DataValueExtBase item in listStimul.Items.All)
				{
					DataValuePoint2DDouble value = item as DataValuePoint2DDouble;
					if (value == null)
						continue;
					Canvas mark = CreateMark(TaskSetup.ResultStimulSizeCm, false, mono ? Colors.Gray : TaskSetup.ResultStimulColor.Color);
					resultCanvas.Children.Add(mark);
					Canvas.SetLeft(mark, center.X + value.ValueX * scale);
					Canvas.SetTop(mark, center.Y - value.ValueY * scale);
				}

			if (listPatient != null)
				foreach (DataValueExtBase item in listPatient.Items.All)
				{
					DataValuePoint2DDouble value = item as DataValuePoint2DDouble;
					if (value == null)
						continue;
					// A rotation is looked up by the point's name; only points with a stored
					// rotation get wings and are turned.
					DataValuePrimitiveDouble rot = listRot != null ? listRot.Items.Get<DataValuePrimitiveDouble>(value.Name) : null;
					Canvas mark = CreateMark(TaskSetup.ResultUserSizeCm, rot != null, mono ? Colors.Black : TaskSetup.ResultUserColor.Color);
					if (rot != null)
						mark.RenderTransform = new RotateTransform(-rot.Value);
					resultCanvas.Children.Add(mark);
					Canvas.SetLeft(mark, center.X + value.ValueX * scale);
					Canvas.SetTop(mark, center.Y - value.ValueY * scale);
				}
		}

		// cary v poradi Constants.typeLines, chybejici bod caru prerusi
		private void ResultDrawLines(DataValueInfoList list, string[][] lines, Point center, double scale, Brush brush, double thickness)
		{
			// A new polyline starts at each Start or Stop name and at each name missing from the
			// list, and only runs of two or more points are added. For example, [Start, A, B, C,
			// D, Stop] with C missing draws A–B only.
			foreach (string[] line in lines)
			{
				Polyline polyline = null;
				foreach (string name in line)
				{
					DataValuePoint2DDouble value = null;
					if (name != Constants.OtherNamesBase.Start && name != Constants.OtherNamesBase.Stop)
						value = list.Items.Get<DataValuePoint2DDouble>(name);

					if (value == null)
					{
						if (polyline != null && polyline.Points.Count > 1)
							resultCanvas.Children.Add(polyline);
						polyline = new Polyline() { Stroke = brush, StrokeThickness = thickness };
						continue;
					}
					polyline.Points.Add(new Point(center.X + value.ValueX * scale, center.Y - value.ValueY * scale));
				}
				if (polyline != null && polyline.Points.Count > 1)
					resultCanvas.Children.Add(polyline);
			}
		}

		private void ResultText(string text, double left, double top)
		{
			// Text is always black, bold and 20 px, whatever the mono setting.
			TextBlock textBlock = new TextBlock() { Text = text, FontSize = 20, FontWeight = FontWeights.Bold, Foreground = Brushes.Black };
			resultCanvas.Children.Add(textBlock);
			Canvas.SetLeft(textBlock, left);
			Canvas.SetTop(textBlock, top);
		}
		#endregion
	}
}
