/*
 * Draws value traces straight onto a WinForms graph window through one shared static Graphics, in
 * two modes. In online mode each accepted GraphOnLineData call draws one segment per enabled item,
 * from its previous to its current value, and advances a sweep cursor that restarts on a cleared
 * area after passing the right edge. In offline mode GraphOffLineData repaints the whole visible
 * window, pulling values through each item's fetch delegate from the scroll position. All state is
 * static and shared, so one of the two Init methods must run before data or form commands arrive.
 * The form forwards its buttons, resize and scroll through CmdFromForm and ScrollDataIntOnScroll.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using XUtils.Graphics;
using XUtils.Others;

namespace EvtaDor.Graph.VersionV2
{
    public class GraphSimpleUtils
    {
        private enum EnumDataMode { OnLine, OffLine }

        public enum EnumCmdFromForm
        {
            None,
            Load,
            Shown,
            Resize,
            ResizeEnd,
            Setting,
            Refresh,
            RangeDef,
            RangeMinus,
            RangePlus,
            ZoomDef,
            ZoomMinus,
            ZoomPlus,
            ShiftDef,
            ShiftMinus,
            ShiftPlus,
            StoreStart,
            StoreStop
        }

        private enum EnumGraphAction { None, Default, Minus, Plus }

        /// <summary>
        /// Set by whichever Init method ran last; it decides how range commands act, how tall the
        /// drawing area is and whether commands redraw at once.
        /// </summary>
        private static EnumDataMode dataMode = EnumDataMode.OnLine;

        /// <summary>
        /// Dialog
        /// </summary>
        private static GraphSimpleForm dlgGraph = null;

        /// <summary>
        /// When set, the title shows a compact rate text followed by this suffix instead of the
        /// plain speed text.
        /// </summary>
        public static string titleTextExtra = null;

        /// <summary>
        /// Grafika dialogu
        /// </summary>
        private static System.Drawing.Graphics g = null;
        /// <summary>
        /// Rozmer grafiky
        /// </summary>
        private static Rectangle rect = new Rectangle();

        /// <summary>
        /// Priznak zmeny celkove velkosti
        /// </summary>
        private static bool SizeChange = false;
        /// <summary>
        /// Priznak prvniho vykresleni
        /// </summary>
        private static bool FirstSample = false;

        /// <summary>
        /// Left and right pixel limits of the plot, set in ReInit2 to 10 and the width minus 25;
        /// online sweeps wrap and offline plots stop once x passes xEnd.
        /// </summary>
        private static int xStart = 0;
        private static int xEnd = 0;
        private static int xActual = 0; /// Akualni pozice vykresleni [px]
        private static int xStep = 1; /// Krok vykresleni [px/samples]
        private static double yCenter = 0; /// Pozice nuly v [px] kde je os X
        private static double yRange = 1; /// Aktualni rozpeti Y osy
        /// <summary>
        /// Vertical multiplier applied on top of each item's ScaleY; at 1 the item range fills the
        /// area height less a 50 px margin.
        /// </summary>
        private static double zoomActual = 1;
        /// <summary>
        /// Vertical offset in pixels subtracted from every y, so a positive value moves all traces
        /// up.
        /// </summary>
        private static int shiftActual = 0;

        private static Pen penOsaX = new Pen(Color.LightGray, 1);
        private static Brush brushClear = new SolidBrush(Color.White);
        /// <summary>
        /// Pozadovane barvy, kdyz uz items pouzivam
        /// </summary>
        private static readonly Color[] defPenColors = new Color[]
        {
            Color.Red, Color.Green, Color.Blue,
            Color.FromArgb(255, 255, 180, 180), Color.FromArgb(255, 160, 255, 160), Color.FromArgb(255, 180, 180, 255),
            Color.Navy, Color.Orange, Color.Aqua
        };
        /// <summary>
        /// ve vlastnim panelu, jinde nepouzivat ...
        /// </summary>
        public static List<GraphSimpleItem> items = new List<GraphSimpleItem>();
        /// <summary>
        /// Vrati vychozi barvu
        /// </summary>
        public static Color GetColor(int index)
        {
            // Cycles through the nine colours, so index 10 gives 10 % 9 = 1, Green.
            return defPenColors[index % defPenColors.Length];
        }

        /// <summary>
        /// Counts online samples; the title is refreshed only on calls where Count returns true.
        /// </summary>
        private static SpeedMeter speedMeter = new SpeedMeter() { CountMax = 500, AverageValues = 10 };

        private static GraphSimpleSettings dlgSettings = null;

        private static Window ownerInt = null;

        /// <summary>
        /// Online range setting: the number of samples dropped between drawn ones; skipSamplesTemp
        /// is its countdown.
        /// </summary>
        private static int skipSamples = 0;

        private static int skipSamplesTemp = 0;

        /// <summary>
        /// Definice prvku zobrazovacin
        /// </summary>
        public static void GraphCreateItems(params GraphSimpleItem[] graphItems)
        {
            // The list is refilled in place rather than replaced, so the settings grid and both
            // draw loops keep using the same instance.
            items.Clear();
            items.AddRange(graphItems);
            if (dlgSettings != null)
                dlgSettings.Init(items);
        }

        /// <summary>
        /// Graf je videt (Instance a je Visible)
        /// </summary>
        public static bool IsVisible => dlgGraph != null && dlgGraph.Visible;

        /// <summary>
        /// Read by the settings window's closing handler: while false it hides instead of closing,
        /// so Close(true) is needed to close it for real.
        /// </summary>
        public static bool closeTotal = false;

        /// <summary>
        /// Set while the online surface is being built or rebuilt; GraphOnLineData still updates
        /// the title but draws nothing while it is set.
        /// </summary>
        private static ManualResetEventSlim dataNoShow = new ManualResetEventSlim(false);

        public static void Close(bool total = false)
        {
            // Assigned before the windows are closed so their closing handlers already see the new
            // value.
            closeTotal = total;

            if (dlgGraph != null)
                dlgGraph.Close();
            if (dlgSettings != null)
                dlgSettings.Close();
        }

        #region O N L I N E   Mode

        /// <summary>
        /// Inicializace
        /// </summary>
        public static void GraphOnLineInit(Window owner)
        {
            // Blocks online drawing while the window and surface are set up; released once the
            // defaults are applied.
            dataNoShow.Set();

            closeTotal = false;
            dataMode = EnumDataMode.OnLine;

            // The form is created and shown only once and reused by later Init calls in either
            // mode; the owner is taken only on that first creation.
            if (dlgGraph == null)
            {
                dlgGraph = new GraphSimpleForm();
                if (owner != null)
                {
                    ownerInt = owner;
                    XUtils.Others.Utils01.SetOwner(dlgGraph, owner);
                }

                dlgGraph.Show();
            }

            if (!dlgGraph.Visible)
            {
                dlgGraph.Visible = true;
                dlgGraph.Focus();
            }

            // With the scrollbar hidden, ReInit2 extends the online drawing area down to the bar's
            // bottom edge.
            dlgGraph.ScrollData.Visible = false;
            dlgGraph.EnableStore = true;

            // The surface must exist before the actions run, because ScaleAction reads xStart and
            // xEnd and ShiftAction reads rect.Height.
            ReInit2(true);
            ScaleAction(EnumGraphAction.Default, false);
            ZoomAction(EnumGraphAction.Default, false);
            ShiftAction(EnumGraphAction.Default, false);

            dataNoShow.Reset();
            // The first accepted sample then clears the area and starts the sweep.
            FirstSample = true;
        }

        /// <summary>
        /// Prijde dalsi vzorek do zobrazeni
        /// </summary>
        public static void GraphOnLineData()
        {
            // Samples arriving while the form is missing or hidden are dropped before they reach
            // the speed count.
            if (dlgGraph == null || !dlgGraph.Visible)
                return;

            if (speedMeter.Count())
            {
                // The title is set through BeginInvoke, which runs the change on the form's
                // thread.
                dlgGraph.BeginInvoke(new Action(() =>
                {
                    if (!string.IsNullOrWhiteSpace(titleTextExtra))
                        dlgGraph.Text = ((int)speedMeter.Speed) + " (" + (int)speedMeter.SpeedAverage + ") sam/sec" + titleTextExtra;
                    else
                        dlgGraph.Text = "Actual: " + ((int)speedMeter.Speed) + "/sec Everage: " + (int)speedMeter.SpeedAverage + "/sec";
                }));
            }

            if (dataNoShow.IsSet)
                return;

            // With skipSamples = 2 the countdown goes 0 to -1 (draw, reset to 2), 2 to 1 and 1 to
            // 0 (skip), 0 to -1 (draw): one of three samples is drawn, matching the "1:3" range
            // label.
            if (skipSamples > 0)
            {
                if (--skipSamplesTemp >= 0)
                    return;
                skipSamplesTemp = skipSamples;
            }

            // After a resize the first sample only schedules the rebuild on the form thread and is
            // discarded, and dataNoShow blocks later samples until that rebuild finishes; on a
            // first sample or a wrap the area is just cleared and this sample is drawn.
            if (SizeChange || FirstSample)
            {
                if (SizeChange)
                    dataNoShow.Set();
                ReInit(SizeChange);
                if (SizeChange)
                    return;
            }

            /// kreslim jednotlive cary
            for (int i = 0; i < items.Count; i++)
            {
                // y = yCenter - shift - value * ScaleY * zoom, so positive values rise: with a 450
                // px area (yCenter 225), range -1000..1000 (ScaleY 0.2), zoom 1 and shift 0, value
                // 500 lands at y 125.
                if (items[i].Enable)
                    g.DrawLine(items[i].Pen,
                    xActual, (int)(yCenter - shiftActual - items[i].valueLast * items[i].ScaleY * zoomActual),
                    xActual + xStep, (int)(yCenter - shiftActual - items[i].value * items[i].ScaleY * zoomActual)
                    );
            }

            xActual += xStep;

            // Passing xEnd clears nothing yet; the next accepted sample clears the area and
            // restarts at x 0.
            if (xActual > xEnd)
                FirstSample = true;

            // Every item's value becomes the start of its next segment, disabled items included,
            // so re-enabling one does not draw from an old value.
            for (int i = 0; i < items.Count; i++)
                items[i].valueLast = items[i].value;
        }
        #endregion

        #region O F F L I N E   Mode

        /// <summary>
        /// Inicializace pro offline rezim
        /// </summary>
        public static void GraphOffLineInit(Window owner, string dataName, int dataCount)
        {
            closeTotal = false;
            dataMode = EnumDataMode.OffLine;

            if (dlgGraph == null)
            {
                dlgGraph = new GraphSimpleForm();
                if (owner != null)
                {
                    ownerInt = owner;
                    XUtils.Others.Utils01.SetOwner(dlgGraph, owner);
                }

                dlgGraph.Show();
            }

            if (!dlgGraph.Visible)
            {
                dlgGraph.Visible = true;
                dlgGraph.Focus();
            }

            dlgGraph.Text = "Prubeh = " + dataName + " / Pocet dat = " + dataCount;
            dlgGraph.ScrollData.Visible = true;

            // Must be set before ScaleAction, which derives xScaleMax and the scrollbar range from
            // it.
            dataCountInt = dataCount;

            ReInit2(true);
            ScaleAction(EnumGraphAction.Default, false);
            ZoomAction(EnumGraphAction.Default, false);
            ShiftAction(EnumGraphAction.Default, false);

            // The defaults are applied without redraw, so only a cleared area and the axis remain;
            // data appear on the next GraphOffLineData call from Refresh, scrolling or a range,
            // zoom or shift command.
            ReInit2(false);
        }

        /// <summary>
        /// Zobrazeni dat v Offline modu
        /// </summary>
        public static void GraphOffLineData()
        {
            // Each call repaints from scratch: clear, axis, then samples from dataPos until the
            // right edge or the end of the data.
            ReInit2(false);

            // Holds the x of the previous point; sample 0 maps to xStart too, so the first segment
            // has zero width.
            int xActLocal = xStart;

            for (int i = 0; i < items.Count; i++)
                items[i].FetchValue(dataPos); /// provedu init. hodnotu

            for (int i = 0; i < dataCountInt; i++) /// kreslim jednotlive body
            {
                // With 10000 samples over 1000 px, xScaleMax is 10: at xScale 1 ten samples share
                // a pixel and all data fit; at xScale 2 it is five per pixel and drawing stops
                // after about 5000 samples, when x passes xEnd.
                xActual = xStart + (int)(i / (xScaleMax / xScale));

                if (xActual > xEnd)
                    return;
                if (dataPos + i >= dataCountInt)
                    return;

                for (int j = 0; j < items.Count; j++) /// kreslim jednotlive cary (grafy)
                {
                    if (items[j].Enable)
                    {
                        // Values are fetched only for enabled items, so a disabled item's value
                        // and valueLast stay unchanged.
                        items[j].FetchValue(dataPos + i);
                        g.DrawLine(items[j].Pen,
                        xActLocal, (int)(yCenter - shiftActual - items[j].valueLast * items[j].ScaleY * zoomActual),
                        xActual, (int)(yCenter - shiftActual - items[j].value * items[j].ScaleY * zoomActual)
                        );
                        items[j].valueLast = items[j].value;
                    }
                }
                xActLocal = xActual;
            }
        }

        #endregion

        /// <summary>
        /// A resize rebuild is marshalled to the form's thread and returns at once, with SizeChange
        /// and dataNoShow cleared only after it has run there; without resize this is a plain clear
        /// on the caller's thread.
        /// </summary>
        private static void ReInit(bool reSize = false)
        {
            if (reSize)
            {
                dlgGraph.BeginInvoke(new Action(() =>
                {
                    ReInit2(true);
                    SizeChange = false;
                    dataNoShow.Reset();
                }));
                return;
            }

            ReInit2(false);
        }

        /// <summary>
        /// Vymaze plochu grafu a nastavi vsechny initial hodnoty
        /// Provadi se pri zapnuti zobrazeni, pri zmene velikosti
        /// a pri dstisknuti [Refresh rate] tlacitka
        /// </summary>
        private static void ReInit2(bool newG = false)
        {
            // newG recreates the Graphics and geometry from the form's handle; it must run at
            // least once before any call with newG false, which relies on g and rect.
            if (newG)
            {
                if (g != null)
                {
                    // A failed release of the old handle is ignored so the rebuild continues.
                    try { g.ReleaseHdc(); }
                    catch { }
                }

                g = System.Drawing.Graphics.FromHwnd(dlgGraph.Handle);

                /// rozmer vlastni kreslici plochy pro OnLine, kdyz scrollbar neni videt
                rect = new Rectangle(0, 0, dlgGraph.Width, dataMode == EnumDataMode.OnLine ?
                    dlgGraph.ScrollData.Bottom : dlgGraph.ScrollData.Top);

                // Online the area reaches the scrollbar's bottom because the bar is hidden,
                // offline it stops at its top; the clip keeps lines with large values or shifts
                // inside that area.
                g.Clip = new Region(rect);

                xStart = 10;
                xEnd = rect.Right - 25;
                yRange = rect.Height; /// 100% vyska je vyska grafu ...

                // Truncated to whole pixels: a 451 px area gives 225.
                yCenter = (int)(yRange / 2); /// Stredni cara

                // Each item's ScaleY is recomputed from the new height, overwriting any value set
                // before.
                foreach (GraphSimpleItem it in items)
                    it.Init(rect.Height);
            }

            g.FillRectangle(brushClear, rect);
            g.DrawLine(penOsaX, xStart, (int)yCenter, xEnd, (int)yCenter);

            // The sweep restarts at x 0, not at xStart.
            xActual = 0;
            FirstSample = false;
        }

        #region S C A L E   +  Z O O M   +   S H I F T

        private static int dataCountInt = 0;
        /// <summary>
        /// Offline horizontal zoom: 1 shows all data, n shows one n-th of it; xScaleMax is the
        /// samples per pixel at xScale 1.
        /// </summary>
        private static int xScale = 1;
        private static double xScaleMax = 1;

        private static int dataPos = 0; /// [Info bar] pocatek dat v poli

        /// <summary>
        /// Provadi range z celkove hodnoty
        /// Obdoba zoom [Info bar] v Offline rezimu (priste vice dat zobrazit)
        /// </summary>
        private static void ScaleAction(EnumGraphAction action, bool reDraw)
        {
            switch (action)
            {
                case EnumGraphAction.Default:
                    if (dataMode == EnumDataMode.OnLine)
                        skipSamples = 0;

                    if (dataMode == EnumDataMode.OffLine)
                    {
                        // Depends on the current width, so it must be recomputed after every
                        // ReInit2(true).
                        xScaleMax = dataCountInt / (double)(xEnd - xStart);
                        xScale = 1;
                    }
                    break;
                case EnumGraphAction.Minus:
                    if (dataMode == EnumDataMode.OnLine)
                        skipSamples++;

                    // xScale never drops below 1, while online Minus adds skipped samples without
                    // an upper bound.
                    if (dataMode == EnumDataMode.OffLine && xScale > 1)
                        xScale--;
                    break;
                case EnumGraphAction.Plus:
                    if (dataMode == EnumDataMode.OnLine && skipSamples > 0)
                        skipSamples--;

                    if (dataMode == EnumDataMode.OffLine)
                        xScale++;
                    break;
            }

            // Every range change returns the view to the first sample.
            dlgGraph.ScrollData.Minimum = 0;
            dlgGraph.ScrollData.Value = 0;

            // At "All" the scrollbar is disabled with no range. Otherwise online only the label
            // changes, its bar being hidden; offline the maximum is the count less the samples
            // that fit: 10000 samples, 1000 px and xScale 2 give 10000 - 1000 * 5 = 5000.
            if (dataMode == EnumDataMode.OnLine && skipSamples == 0 ||
                dataMode == EnumDataMode.OffLine && xScale == 1)
            {
                dlgGraph.RangeInfoText = "All";
                dlgGraph.ScrollData.Maximum = 0;
                dlgGraph.ScrollData.Enabled = false;
            }
            else
            {
                dlgGraph.ScrollData.Enabled = true;

                if (dataMode == EnumDataMode.OnLine)
                    dlgGraph.RangeInfoText = "1:" + (skipSamples + 1);

                if (dataMode == EnumDataMode.OffLine)
                {
                    dlgGraph.RangeInfoText = xScale + ":1";

                    int xGraphLength = (int)((xEnd - xStart) * (xScaleMax / xScale));

                    dlgGraph.ScrollData.Maximum = dataCountInt - xGraphLength;
                }
            }

            dataPos = 0;
            // Callers pass reDraw only offline; online the new setting takes effect with the next
            // samples.
            if (reDraw)
                GraphOffLineData();
        }

        /// <summary>
        /// Zvetsuje rozsah osy Y pro dan item
        /// </summary>
        private static void ZoomAction(EnumGraphAction action, bool reDraw)
        {
            switch (action)
            {
                case EnumGraphAction.Default:
                    zoomActual = 1;
                    break;
                case EnumGraphAction.Minus:
                    // Minus does nothing at exactly 1. Steps grow with the value, 0.25 below 2,
                    // 0.5 below 5, 1 below 10, then 2, so 1.75 plus gives 2 and 2 minus gives 1.5.
                    if (zoomActual != 1)
                    {
                        if (zoomActual < 2) zoomActual -= 0.25;
                        else if (zoomActual < 5) zoomActual -= 0.5;
                        else if (zoomActual < 10) zoomActual--;
                        else zoomActual -= 2;
                    }
                    break;
                case EnumGraphAction.Plus:
                    if (zoomActual < 2) zoomActual += 0.25;
                    else if (zoomActual < 5) zoomActual += 0.5;
                    else if (zoomActual < 10) zoomActual++;
                    else zoomActual += 2;
                    break;
            }

            // Invariant culture keeps '.' as the separator the trim relies on: 2 gives "2.00",
            // then "2", shown as "2:1"; 1.25 stays "1.25:1".
            dlgGraph.ZoomInfoText = zoomActual.ToString("F2", System.Globalization.CultureInfo.InvariantCulture).TrimEnd('0').TrimEnd('.') + ":1";

            if (reDraw)
                GraphOffLineData();
        }

        /// <summary>
        /// Posouva zobrazeni vertikalne
        /// </summary>
        private static void ShiftAction(EnumGraphAction action, bool reDraw)
        {
            switch (action)
            {
                case EnumGraphAction.Default:
                    shiftActual = 0;
                    break;
                case EnumGraphAction.Plus:
                    // A step is a tenth of the area height in whole pixels, 45 px for a 450 px
                    // area; Plus moves the traces up.
                    shiftActual += rect.Height / 10;
                    break;
                case EnumGraphAction.Minus:
                    shiftActual -= rect.Height / 10;
                    break;
            }

            dlgGraph.ShiftInfoText = shiftActual.ToString();

            if (reDraw)
                GraphOffLineData();
        }

        #endregion

        /// <summary>
        /// Publikovana metoda pro zaslani prikazu z Form objektu
        /// </summary>
        public static void CmdFromForm(EnumCmdFromForm cmd)
        {
            // Commands with no case here, such as Load, Shown, Resize, StoreStart and StoreStop,
            // are ignored.
            switch (cmd)
            {
                case EnumCmdFromForm.ResizeEnd:
                    if (!dlgGraph.Visible)
                        break;

                    // Online the rebuild waits for the next sample, which runs it on the form
                    // thread; offline no samples arrive, so the surface is rebuilt and redrawn at
                    // once.
                    if (dataMode == EnumDataMode.OnLine)
                        SizeChange = true;

                    if (dataMode == EnumDataMode.OffLine)
                    {
                        ReInit2(true);
                        ScaleAction(EnumGraphAction.Default, true);
                    }

                    break;
                case EnumCmdFromForm.Setting:
                    // Created once and reused, since the window hides itself on close; its grid is
                    // rebound on every request.
                    if (dlgSettings == null)
                    {
                        dlgSettings = new GraphSimpleSettings();
                        if (ownerInt != null)
                            dlgSettings.Owner = ownerInt;
                    }
                    dlgSettings.Init(items);

                    if (dlgSettings.Visibility != Visibility.Visible)
                        dlgSettings.Show();
                    break;
                case EnumCmdFromForm.Refresh: /// stejne je to button
                    // Online the display refreshes only as samples arrive.
                    if (dataMode == EnumDataMode.OffLine)
                        GraphOffLineData();
                    break;
                case EnumCmdFromForm.RangeDef:
                    ScaleAction(EnumGraphAction.Default, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.RangeMinus:
                    ScaleAction(EnumGraphAction.Minus, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.RangePlus:
                    ScaleAction(EnumGraphAction.Plus, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.ZoomDef:
                    ZoomAction(EnumGraphAction.Default, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.ZoomMinus:
                    ZoomAction(EnumGraphAction.Minus, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.ZoomPlus:
                    ZoomAction(EnumGraphAction.Plus, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.ShiftDef:
                    ShiftAction(EnumGraphAction.Default, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.ShiftMinus:
                    ShiftAction(EnumGraphAction.Minus, dataMode == EnumDataMode.OffLine);
                    break;
                case EnumCmdFromForm.ShiftPlus:
                    ShiftAction(EnumGraphAction.Plus, dataMode == EnumDataMode.OffLine);
                    break;
            }
        }

        public static void ScrollDataIntOnScroll(ScrollEventArgs e)
        {
            // An unchanged position does not repaint; otherwise drawing restarts from the new
            // first sample.
            if (e.NewValue == e.OldValue) return;
            dataPos = e.NewValue;
            GraphOffLineData();
        }
    }

    /// <summary>
    /// One trace: its drawing style, the value range mapped onto the area height, current and
    /// previous values, and an optional delegate that supplies values by index.
    /// </summary>
    public class GraphSimpleItem
    {
        public bool Enable { get; set; } = true;
        public string Name { get; set; } = "---";

        /// <summary>
        /// value is read as the current point; nothing here sets it in online mode, so the caller
        /// writes it before each GraphOnLineData call.
        /// </summary>
        public double value;
        public double valueLast;

        /// <summary>
        /// These bounds only feed ScaleY in Init and the RangeScaleStr text; values outside them
        /// are still drawn, clipped at the area edge.
        /// </summary>
        public double ValueMin { get; set; } = -1000;
        public double ValueMax { get; set; } = 1000;
        public double ScaleY { get; set; } = 1;

        /// <summary>
        /// A new WPF brush converted from PenColor is built on every read.
        /// </summary>
        public System.Windows.Media.Brush BrushX
        {
            get
            {
                return new System.Windows.Media.SolidColorBrush
                {
                    Color = GraphicsUtils01.DrawingColorToMediaColor(PenColor),
                };
            }
        }

        public string RangeScaleStr => ValueMin + " / " + ValueMax;

        private System.Drawing.Color penColor = System.Drawing.Color.Black;
        private int penWidth = 1;
        /// <summary>
        /// Cached pen; setting PenColor or PenWidth drops it so the next read of Pen builds a new
        /// one.
        /// </summary>
        private Pen pen;

        public Color PenColor
        {
            get { return penColor; }
            set
            {
                penColor = value;
                pen = null;
            }
        }

        public int PenWidth
        {
            get { return penWidth; }
            set
            {
                penWidth = value;
                pen = null;
            }
        }

        public Pen Pen
        {
            get
            {
                if (pen == null)
                    pen = new Pen(penColor, penWidth);
                return pen;
            }
        }

        public DelegateFetchValueExt FetchValueExt = null;
        public delegate double DelegateFetchValueExt(int pos);

        /// <summary>
        /// Provadi se pred vykreslenim (meri se velikost okna a vypocitava se scale)
        /// </summary>
        /// <param name="dlgHeight"></param>
        public void Init(int dlgHeight)
        {
            // Maps the range onto the height less 50 px: height 450 with -1000..1000 gives 0.2 px
            // per unit; equal bounds make the double division give an infinite or NaN scale.
            ScaleY = (dlgHeight - 50) / (ValueMax - ValueMin);
        }

        public void FetchValue(int pos)
        {
            // Without a delegate, value is left as it was.
            if (FetchValueExt != null)
                value = FetchValueExt(pos);
        }
    }
}
