/*
 * Builds a WinForms graph window whose controls carry no logic of their own. Every button, the
 * scroll bar and the Load, Shown, Resize and ResizeEnd events forward a command to the static
 * GraphSimpleUtils. GraphSimpleUtils draws the graph and fills the three info labels through the
 * text properties. Closing hides the window instead of closing it unless
 * GraphSimpleUtils.closeTotal is set, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaDor.Graph.VersionV2
{
    /// <summary>
    /// Okno grafu (kresli do nej GraphSimpleUtils), tlacitka posilaji prikazy do GraphSimpleUtils.CmdFromForm
    /// </summary>
    public class GraphSimpleForm : Form
    {
        /// <summary>
        /// Posun dat v Offline rezimu
        /// </summary>
        public HScrollBar ScrollData { get; } = new HScrollBar();

        /// <summary>
        /// Ukladani dat (OnLine rezim)
        /// </summary>
        public bool EnableStore { get; set; }

        /// <summary>
        /// Info labels that sit between the minus and plus buttons of the Range, Zoom and Shift
        /// groups; the text properties below are their only outside access.
        /// </summary>
        private readonly Label labelRange = new Label();
        private readonly Label labelZoom = new Label();
        private readonly Label labelShift = new Label();

        public string RangeInfoText
        {
            get { return labelRange.Text; }
            set { labelRange.Text = value; }
        }

        public string ZoomInfoText
        {
            get { return labelZoom.Text; }
            set { labelZoom.Text = value; }
        }

        public string ShiftInfoText
        {
            get { return labelShift.Text; }
            set { labelShift.Text = value; }
        }

        public GraphSimpleForm()
        {
            Text = "Graf";
            Width = 800;
            Height = 500;
            BackColor = Color.White;
            StartPosition = FormStartPosition.CenterScreen;

            // The bottom panel wraps its buttons onto further rows when the window is narrow and
            // sizes itself to fit them.
            FlowLayoutPanel panel = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, BackColor = SystemColors.Control };
            panel.Controls.Add(CreateButton("Nastaveni", GraphSimpleUtils.EnumCmdFromForm.Setting));
            panel.Controls.Add(CreateButton("Obnovit", GraphSimpleUtils.EnumCmdFromForm.Refresh));
            AddGroup(panel, "Rozsah", labelRange, GraphSimpleUtils.EnumCmdFromForm.RangeMinus, GraphSimpleUtils.EnumCmdFromForm.RangeDef, GraphSimpleUtils.EnumCmdFromForm.RangePlus);
            AddGroup(panel, "Zoom", labelZoom, GraphSimpleUtils.EnumCmdFromForm.ZoomMinus, GraphSimpleUtils.EnumCmdFromForm.ZoomDef, GraphSimpleUtils.EnumCmdFromForm.ZoomPlus);
            AddGroup(panel, "Posun", labelShift, GraphSimpleUtils.EnumCmdFromForm.ShiftMinus, GraphSimpleUtils.EnumCmdFromForm.ShiftDef, GraphSimpleUtils.EnumCmdFromForm.ShiftPlus);

            // Added before the panel and docked to the same edge, so the panel takes the outer
            // bottom edge and the scroll bar sits just above it.
            ScrollData.Dock = DockStyle.Bottom;
            // The event args go along because they carry the new scroll position.
            ScrollData.Scroll += (sender, e) => GraphSimpleUtils.ScrollDataIntOnScroll(e);

            Controls.Add(ScrollData);
            Controls.Add(panel);

            // Life-cycle events are forwarded as commands too, so GraphSimpleUtils can react on
            // load, on first display, on each resize step and at the end of a drag.
            Load += (sender, e) => GraphSimpleUtils.CmdFromForm(GraphSimpleUtils.EnumCmdFromForm.Load);
            Shown += (sender, e) => GraphSimpleUtils.CmdFromForm(GraphSimpleUtils.EnumCmdFromForm.Shown);
            Resize += (sender, e) => GraphSimpleUtils.CmdFromForm(GraphSimpleUtils.EnumCmdFromForm.Resize);
            ResizeEnd += (sender, e) => GraphSimpleUtils.CmdFromForm(GraphSimpleUtils.EnumCmdFromForm.ResizeEnd);
        }

        private Button CreateButton(string text, GraphSimpleUtils.EnumCmdFromForm cmd)
        {
            Button button = new Button() { Text = text, AutoSize = true, Height = 26 };
            button.Click += (sender, e) => GraphSimpleUtils.CmdFromForm(cmd);
            return button;
        }

        /// <summary>
        /// Lays out one group as caption, minus, info label, plus, Def; the label passed in ties
        /// the group to its matching info text property.
        /// </summary>
        private void AddGroup(FlowLayoutPanel panel, string name, Label info, GraphSimpleUtils.EnumCmdFromForm cmdMinus, GraphSimpleUtils.EnumCmdFromForm cmdDef, GraphSimpleUtils.EnumCmdFromForm cmdPlus)
        {
            panel.Controls.Add(new Label() { Text = name + ":", AutoSize = true, Padding = new Padding(8, 6, 0, 0) });
            panel.Controls.Add(CreateButton("-", cmdMinus));
            info.AutoSize = true;
            info.Padding = new Padding(0, 6, 0, 0);
            panel.Controls.Add(info);
            panel.Controls.Add(CreateButton("+", cmdPlus));
            panel.Controls.Add(CreateButton("Def", cmdDef));
        }

        /// <summary>
        /// Zavreni jen schova okno, pokud neni GraphSimpleUtils.closeTotal
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the form and its controls alive for reuse; the normal
            // close goes ahead only when closeTotal is set.
            if (!GraphSimpleUtils.closeTotal)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
