/*
 * Builds a 5×5 table that is laid over a canvas and shows, for each named test point, the
 * horizontal, vertical and rotational difference between the left-eye and right-eye values in a
 * MeasureData. All state is static: the first AddToCanvas builds one Border, keeps it in
 * evalMatrixElement and fills nameToTextBlocks, and later calls reuse both and only rewrite the
 * texts. ShowOnOff switches visibility and refreshes the values when it shows the table.
 * SizeChanged centres the table and sizes it to 95% of the canvas's smaller side.
 * PrusvitnostPozadi sets the background opacity on a 0–10 scale.
 */
namespace Module.Tasks.TaskHessScreen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using UniversalDataV4.Measure;
    using UniversalDataV4.Values;
    using Viewbox = System.Windows.Controls.Viewbox;

    internal class HessScreenTableResult
    {
        /// <summary>
        /// Text blocks of one table cell, one per row: horizontal, vertical and rotation.
        /// </summary>
        private class OneItem
        {
            public TextBlock textHor;
            public TextBlock textVer;
            public TextBlock textRot;
        }

        /// <summary>
        /// One decimal place, so a difference of 2.345 shows as "2.3".
        /// </summary>
        private const string NumberPrecision = "F1";

        #region setup
        /// <summary>
        /// Clamped to 0..10 and applied at once if the table exists: 15 becomes 10 (opacity 1.0)
        /// and 4 gives 0.4.
        /// </summary>
        public static int PrusvitnostPozadi
        {
            get => prusvitnostPozadi;
            set
            {
                if (value < 0) value = 0;
                if (value > 10) value = 10;
                prusvitnostPozadi = value;

                if (evalMatrixElement != null)
                {
                    ((Border)evalMatrixElement).Background.Opacity = prusvitnostPozadi / 10.0;
                }
            }
        }

        /// <summary>
        /// Indexed [row, column]; "None" cells stay empty, leaving 17 named points, and the names
        /// are also the item keys read from the measure lists.
        /// </summary>
        private static string[,] NamesOfPoints = new string[5, 5] {
            { "L2U2", "None", "C0U2", "None", "R2U2" },
            { "None", "L1U1", "C0U1", "R1U1", "None" },
            { "L2C0", "L1C0", "C0C0", "R1C0", "R2C0" },
            { "None", "L1D1", "C0D1", "R1D1", "None" },
            { "L2D2", "None", "C0D2", "None", "R2D2" }
        };
        /// <summary>
        /// Filled only while the table is first built; Dictionary.Add rejects a repeated key, so
        /// each point name must appear once.
        /// </summary>
        private static Dictionary<string, OneItem> nameToTextBlocks = new Dictionary<string, OneItem>();

        /// <summary>
        /// Public and static, so one table object is shared by every caller and can sit on only one
        /// canvas at a time.
        /// </summary>
        public static FrameworkElement evalMatrixElement = null;

        private static int prusvitnostPozadi = 10;
        #endregion setup

        //#############################################################

        #region functions & procedures
        public static void ShowOnOff(Canvas canvas, MeasureData measureData)
        {
            // Hiding keeps the element on the canvas, so the next show only has to refresh the
            // values.
            if (evalMatrixElement != null && canvas.Children.Contains(evalMatrixElement) && evalMatrixElement.Visibility == Visibility.Visible)
            {
                evalMatrixElement.Visibility = Visibility.Collapsed;
            }
            else
            {
                // This branch runs when the table was never built, is on another canvas or is
                // collapsed, and AddToCanvas refreshes the texts from measureData.
                AddToCanvas(canvas, measureData);
                evalMatrixElement.Visibility = Visibility.Visible;
            }
        }

        public static void RemoveFromCanvas(Canvas canvas)
        {
            // The element and its text map are kept, so a later AddToCanvas puts back the same
            // table.
            if (evalMatrixElement != null && canvas.Children.Contains(evalMatrixElement))
            {
                canvas.Children.Remove(evalMatrixElement);
            }
        }

        public static bool IsShowed(Canvas canvas)
        {
            return (evalMatrixElement != null && canvas.Children.Contains(evalMatrixElement)
                && evalMatrixElement.Visibility == Visibility.Visible);
        }

        public static void AddToCanvas(Canvas canvas, MeasureData measureData)
        {
            if (evalMatrixElement == null)
            {
                Grid gridTable = new Grid() { Background = null };
                // The name table is square, so using GetLength(0) for columns and GetLength(1) for
                // rows gives five of each.
                for (int i = 0; i < NamesOfPoints.GetLength(0); i++) gridTable.ColumnDefinitions.Add(new ColumnDefinition());
                for (int i = 0; i < NamesOfPoints.GetLength(1); i++) gridTable.RowDefinitions.Add(new RowDefinition());

                FrameworkElement textBlock = null;
                for (int y = 0; y < NamesOfPoints.GetLength(0); y++)
                {
                    for (int x = 0; x < NamesOfPoints.GetLength(1); x++)
                    {
                        if (NamesOfPoints[y, x] == "None") continue;
                        OneItem oneItem = new OneItem();
                        textBlock = ShowValue(oneItem);
                        if (textBlock != null)
                        {
                            gridTable.Children.Add(textBlock);
                            Grid.SetRow(textBlock, y);
                            Grid.SetColumn(textBlock, x);
                            // Registers the cell's text blocks under the point name, which is the
                            // key used below to look up values.
                            nameToTextBlocks.Add(NamesOfPoints[y, x], oneItem);
                        }
                    }
                }

                // Opaque light-gray background with a 3 px black frame; PrusvitnostPozadi later
                // changes only this background's opacity.
                evalMatrixElement = new Border()
                {
                    Child = gridTable,
                    BorderThickness = new Thickness(3),
                    BorderBrush = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Black),
                    Margin = new Thickness(1),
                    Background = XUtils.Graphics.Brushes.GetSolidColorBrush(Color.FromArgb(255, 240, 240, 240))
                };
            }

            if (evalMatrixElement != null)
            {
                // Added only once, so repeated calls on the same canvas just refresh the texts.
                if (!canvas.Children.Contains(evalMatrixElement)) canvas.Children.Add(evalMatrixElement);
            }

            foreach (string name in nameToTextBlocks.Keys)
            {
                OneItem oneItem = nameToTextBlocks[name];
                DataValuePoint2DDouble valPatLeft = measureData.GetList("PatientLeft").Items.Get<DataValuePoint2DDouble>(name);
                DataValuePoint2DDouble valPatRight = measureData.GetList("PatientRight").Items.Get<DataValuePoint2DDouble>(name);
                DataValuePrimitiveDouble valPatLeftRot = null;
                DataValuePrimitiveDouble valPatRightRot = null;
                // Each rotation lookup is wrapped separately, so a missing or failing rotation
                // list only blanks that row.
                try { valPatLeftRot = measureData.GetList("PatientLeftRot").Items.Get<DataValuePrimitiveDouble>(name); }
                catch { valPatLeftRot = null; }
                try { valPatRightRot = measureData.GetList("PatientRightRot").Items.Get<DataValuePrimitiveDouble>(name); }
                catch { valPatRightRot = null; }
                // Without both left and right points the whole cell is blanked, including
                // rotation.
                if (valPatLeft == null || valPatRight == null) { oneItem.textHor.Text = oneItem.textVer.Text = oneItem.textRot.Text = string.Empty; continue; }

                // Left X 3.0 and right X 1.5 gives "EX  1.5"; left 1 and right 4 gives "XT  3.0";
                // equal values give "XT  0.0".
                oneItem.textHor.Text = ((valPatLeft.ValueX > valPatRight.ValueX) ? "EX  " : "XT  ")
                    + Math.Abs(valPatLeft.ValueX - valPatRight.ValueX).ToString(NumberPrecision);
                // Left Y 2 and right Y 5 gives "R/L  3.0"; equal values give "L/R  0.0".
                oneItem.textVer.Text = ((valPatLeft.ValueY < valPatRight.ValueY) ? "R/L  " : "L/R  ")
                    + Math.Abs(valPatLeft.ValueY - valPatRight.ValueY).ToString(NumberPrecision);
                // Left rotation greater than right gives INTORSE; equal values give "EXTORSE
                // 0.0".
                if (valPatLeftRot == null || valPatRightRot == null) oneItem.textRot.Text = string.Empty;
                else oneItem.textRot.Text = ((valPatLeftRot.Value > valPatRightRot.Value) ? "INTORSE  " : "EXTORSE  ")
                        + Math.Abs(valPatLeftRot.Value - valPatRightRot.Value).ToString(NumberPrecision);
            }
            // Sizes and centres the table, including when it has just been built.
            SizeChanged(canvas);
        }

        public static void SizeChanged(Canvas canvas)
        {
            if (evalMatrixElement == null) return;
            // Falls back to Width/Height while ActualWidth/ActualHeight are still 0 before layout;
            // an 800×600 canvas gives 0.95×600 = 570.
            double sizeBorderElement = 0.95f * Math.Min(canvas.ActualWidth != 0 ? canvas.ActualWidth : canvas.Width, canvas.ActualHeight != 0 ? canvas.ActualHeight : canvas.Height);
            evalMatrixElement.Width = evalMatrixElement.Height = sizeBorderElement;
            ((Grid)((Border)evalMatrixElement).Child).Width = ((Grid)((Border)evalMatrixElement).Child).Height = sizeBorderElement - 2 * 5;
            // Centres the table: on 800×600 with size 570, left is 400−285 = 115 and top is
            // 300−285 = 15.
            Canvas.SetLeft(evalMatrixElement, (canvas.ActualWidth != 0 ? canvas.ActualWidth : canvas.Width) / 2 - sizeBorderElement / 2);
            Canvas.SetTop(evalMatrixElement, (canvas.ActualHeight != 0 ? canvas.ActualHeight : canvas.Height) / 2 - sizeBorderElement / 2);
        }

        private static FrameworkElement ShowValue(OneItem oneItem)
        {
            // Each cell is a bordered grid with three equal rows filled by CreateValuePart.
            Grid grid = new Grid() { HorizontalAlignment = HorizontalAlignment.Stretch };
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());

            oneItem.textHor = CreateValuePart(grid, 0);
            oneItem.textVer = CreateValuePart(grid, 1);
            oneItem.textRot = CreateValuePart(grid, 2);

            return new Border()
            {
                Child = grid,
                BorderThickness = new Thickness(1),
                BorderBrush = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Black),
                Margin = new Thickness(1)
            };
        }

        private static TextBlock CreateValuePart(Grid grid, int row)
        {
            TextBlock text = new System.Windows.Controls.TextBlock() { FontWeight = FontWeights.Bold, Padding = new Thickness(3) };
            // The Viewbox scales the text to its row, so the font grows and shrinks with the
            // table.
            FrameworkElement viewBox = new System.Windows.Controls.Viewbox() { Child = text };
            grid.Children.Add(viewBox);
            Grid.SetRow(viewBox, row);
            return text;
        }
        #endregion functions & procedures
    }
}
