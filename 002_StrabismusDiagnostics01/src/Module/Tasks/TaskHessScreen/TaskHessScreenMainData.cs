/*
 * Holds the shared state of the Hess screen task: the current mode and eye, the eyes already
 * finished, and the test points with the index of the current one. It also keeps setup values and
 * the canvases used for measuring and results. Three info items name the current eye, the current
 * point and the finished eyes for display.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Module.Tasks.TaskHessScreen
{
	public partial class TaskHessScreenMain
	{
		enum EnumTaskMode { Measure, Result, Table }
		EnumTaskMode taskMode = EnumTaskMode.Result;

		// OL - merene oko leve (stimul vidi prave oko), OP - merene oko prave (stimul vidi leve oko)
		enum EnumTaskEye { None = 0, EyeOL = 1 << 0, EyeOP = 1 << 1 };
		EnumTaskEye taskEye = EnumTaskEye.None;
		EnumTaskEye eyeDone = EnumTaskEye.None;

		enum EnumTaskStep { None, TotalStart, EyeStart, StepBack, StepNext, TotalEnd };

		// body testu a aktualni bod
		List<OnePoint> points = new List<OnePoint>();
		/// <summary>
		/// -1 means that no point is selected yet.
		/// </summary>
		int pointActual = -1;

		TaskHessScreenSetup.EnumPointsConfiguration pointsConfiguration;
		bool torsion;
		double markerAngle;

		bool dataLoaded;

		// graficke prvky mereni a vysledku
		Canvas stimulElement;
		Canvas userElement;
		System.Windows.Shapes.Rectangle borderElement;
		Canvas resultCanvas;
		Point markerPos;

		FrameworkClasses.TaskBase.InfoItemGener<string> infoEye = new FrameworkClasses.TaskBase.InfoItemGener<string>() { Name = "Oko" };

		FrameworkClasses.TaskBase.InfoItemGener<string> infoPoint = new FrameworkClasses.TaskBase.InfoItemGener<string>() { Name = "Bod" };

		FrameworkClasses.TaskBase.InfoItemGener<EnumTaskEye> infoEyeDone = new FrameworkClasses.TaskBase.InfoItemGener<EnumTaskEye>()
		{
			Name = "Hotové",
			delegateValueAsSpecial = (value) =>
			{
				// None shows ---. EyeOL alone shows OL, both flags show OL-OP, and EyeOP alone
				// shows OP with no dash.
				if (value == EnumTaskEye.None) return "---";
				StringBuilder str = new StringBuilder();
				if (value.HasFlag(EnumTaskEye.EyeOL)) { str.Append("OL"); }
				if (value.HasFlag(EnumTaskEye.EyeOP)) { if (str.Length > 0) str.Append("-"); str.Append("OP"); }
				return str.ToString();
			}
		};
	}
}
