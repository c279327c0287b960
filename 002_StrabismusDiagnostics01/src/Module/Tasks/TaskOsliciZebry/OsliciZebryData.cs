/*
 * Declares the state shared by the TaskOsliciZebry methods: the mode, state, eye and step enums,
 * the current cpd index and target list, the fixed cpd values with their per-cpd pair tables, the
 * info items, and the base picture and zebra geometry in the 1900 x 1050 design space.
 */
using FrameworkClasses.Common;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.TaskBase;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Module.Tasks.TaskOsliciZebry
{
	public partial class TaskOsliciZebry
	{
		/// <summary>
		/// Each mode shows one element: the base picture with the zebras, the table, or the chart.
		/// </summary>
		enum EnumTaskMode { Measure, Table, GraphUnit, GraphLog }
		EnumTaskMode taskMode = EnumTaskMode.Measure;

		/// <summary>
		/// The order matters: TaskStep increments and decrements the state, and Game0–Game4 are
		/// read by their final digit as an index into cpdValues.
		/// </summary>
		enum EnumTaskState { None, Intro, Game0, Game1, Game2, Game3, Game4, End } ;

		/// <summary>
		/// These are flag values so that infoEyeDone can collect several finished eyes. The text
		/// after "Eye" must match the Start button suffixes.
		/// </summary>
		enum EnumTaskEye { None = 0, EyeOP = 1 << 0, EyeOL = 1 << 1, EyeOLP = 1 << 2 } ;
		EnumTaskEye taskEye = EnumTaskEye.None;

		enum EnumTaskStep { None, TotalStart, GameStart, StepBack, StepNext, TotalEnd } ;

		/// <summary>
		/// Indexes both cpdValues and the kontrasty keys. A negative value hides the zebras in
		/// ZebrySetParams.
		/// </summary>
		int cpdValuesPos = 0;

		/// <summary>
		/// The list that ZebraOnClick writes to, chosen by ZebrySetParams for the current eye and
		/// cpd value.
		/// </summary>
		UniversalDataV4.Values.DataValueListDouble dataListDouble = null;

		bool dataLoaded;

		XUtils.WPFTable.TableOneBlock[,] table;

		Border tableElement;

		System.Windows.Controls.DataVisualization.Charting.Chart chartElement;

		/// <summary>
		/// The five entries match Game0–Game4, the kontrasty keys 0–4 and the five table columns.
		/// </summary>
		double[] cpdValues = { 1.5f, 3, 6, 12, 18 };

		/// <summary>
		/// Keyed by cpdValuesPos. Each key has nine rows of two values, one row per ran index, and
		/// each row's two values add up to 100.
		/// </summary>
		Dictionary<int, double[,]> kontrasty = new Dictionary<int, double[,]>()
		{
			{ 0, new double[,]{ { 28.840000152588f,71.160003662109f } , { 39.394999694824f,60.604999542236f } , { 42.830001831055f,57.169998168945f } , { 44.924999237061f,55.074999809265f } , { 46.4049987792969f, 53.5950012207031f } , { 47.455001831055f,52.544998168945f } , { 48.2000007629395f, 51.7999992370605f } , { 48.7249984741211f, 51.2750015258789f } , { 49.0999984741211f,50.9000015258789f } } } ,
			{ 1, new double[,]{ { 40, 60 } , { 45, 55 } , { 46.67, 53.33 } , { 47.73, 52.27 } , { 48.385, 51.615 } , { 48.835, 51.165 } , { 49.18, 50.82 } , { 49.41, 50.59 } , { 49.585, 50.415 } } } ,
			{ 2, new double[,]{ { 43.75, 56.25 } ,  { 46.875, 53.125 } ,  { 47.92, 52.08 } ,  { 48.615, 51.385 } ,  { 49, 51 } ,  { 49.285, 50.715 } ,  { 49.495, 50.505 } ,  { 49.64, 50.36 } ,  { 49.74, 50.26 } } } ,
			{ 3, new double[,]{ { 37.5,  62.5 } ,  { 43.75, 56.25 } ,  { 45.835, 54.165 } ,  { 47.225, 52.775 } ,  { 48, 52 } ,  { 48.57, 51.43 } ,  { 49, 51 } ,  { 49.285, 50.715 } ,  { 49.495, 50.505 } } } ,
			{ 4, new double[,]{ { 16.7, 83.3 } ,  { 33.35, 66.65 } ,  { 38.89, 61.11 } ,  { 42.855, 57.145 } ,  { 44.735, 55.265 } ,  { 46.155, 53.845 } ,  { 47.225, 52.775 } ,  { 48, 52 } ,  { 48.615, 51.385 } } }
		};

		/// <summary>
		/// Source 0–8 supplies the row indices that ZebrySetParams draws, one per zebra.
		/// </summary>
		EvtaDor.Collections.RandomCollection<int> ran = new EvtaDor.Collections.RandomCollection<int>(true)
		{ Source = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8 } };

		FrameworkClasses.TaskBase.InfoItemEnumToString<EnumTaskState> infoTaskState = new FrameworkClasses.TaskBase.InfoItemEnumToString<EnumTaskState>()
		{
			keysValues = new Dictionary<EnumTaskState, string>()
			{ 
				{ EnumTaskState.None, "Pripraveno" },	{ EnumTaskState.Intro, "Uvod" },
				{ EnumTaskState.Game0, "Hra" },	{ EnumTaskState.Game1, "Hra" },	{ EnumTaskState.Game2, "Hra" },	{ EnumTaskState.Game3, "Hra" },	{ EnumTaskState.Game4, "Hra" },
				{ EnumTaskState.End, "Oko (oči) hotovo" }
			},
			Value = EnumTaskState.None
		};

		FrameworkClasses.TaskBase.InfoItemGener<string> infoEye = new FrameworkClasses.TaskBase.InfoItemGener<string>() { Name = "Oko" };

		FrameworkClasses.TaskBase.InfoItemGener<string> infoCpd = new FrameworkClasses.TaskBase.InfoItemGener<string>() { Name = "Cpd" };

		/// <summary>
		/// Formats the combined flags as text, for example EyeOL | EyeOLP gives "OL-OLP" and None
		/// gives "---".
		/// </summary>
		FrameworkClasses.TaskBase.InfoItemGener<EnumTaskEye> infoEyeDone = new FrameworkClasses.TaskBase.InfoItemGener<EnumTaskEye>()
		{
			Name = "Hotové",
			delegateValueAsSpecial = (value) =>
			{
				if (value == EnumTaskEye.None) return "---";
					StringBuilder str = new StringBuilder();
					if (value.HasFlag(EnumTaskEye.EyeOL)) { str.Append("OL"); }
					if (value.HasFlag(EnumTaskEye.EyeOP)) { if (str.Length > 0) str.Append("-");  str.Append("OP"); }
					if (value.HasFlag(EnumTaskEye.EyeOLP)) { if (str.Length > 0) str.Append("-");  str.Append("OLP"); }
				return str.ToString();
			}
		};

		/// <summary>
		/// The 100 x 100 size is only a starting value; TaskOnSizeChange replaces it. It is not
		/// hit-testable, so clicks reach the zebras.
		/// </summary>
		Image imageBase = new Image() { Width = 100, Height = 100, IsHitTestVisible = false, Stretch = Stretch.Fill };
		Point basePicSize = new Point(1900, 1050);
		double scale = 1;

		List<OneZebra> zebry = new List<OneZebra>();

		/// <summary>
		/// Four values per zebra, passed in order to OneZebra.Create in design-space units,
		/// arranged as three rows of three.
		/// </summary>
		int[,] zebryPos = { { 100, 70, 660, 360 }, { 710, 70, 1280, 360 }, { 1310, 70, 1870, 360 },
											{ 100, 380, 660, 680 }, { 710, 380, 1280, 680 }, { 1310, 380, 1870, 680 },
											{ 100, 700, 660, 1000 }, { 710, 700, 1280, 1000 }, { 1310, 700, 1870, 1000 } };
	}
}
