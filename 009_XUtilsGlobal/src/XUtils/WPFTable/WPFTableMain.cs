using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace XUtils.WPFTable
{
    // Simple text table: table[col, row] of TableOneBlock shown as a WPF grid
    public static class WPFTableMain
    {
        [Flags]
        public enum EnumTextsFlags
        {
            None = 0,
            Titles = 0x01,                      // bold titles
            AutoSubTitlesAsClearName = 0x02,    // texts without the padding spaces
            Info = 0x04,                        // texts go down the column (info column), else along the row
        }

        [Flags]
        public enum EnumCreateFlags
        {
            None = 0,
            HeaderUsed = 0x01,                  // the Text line above the table
        }

        // the header line of the last created visible table
        public static TextBlock Text { get; private set; } = null;

        public static TableOneBlock[,] CreateEmptyTable(int cols, int rows)
        {
            TableOneBlock[,] table = new TableOneBlock[cols, rows];
            for (int col = 0; col < cols; col++)
            {
                for (int row = 0; row < rows; row++) { table[col, row] = new TableOneBlock(); }
            }
            return table;
        }

        public static void SetTextsDefaultToAll(TableOneBlock[,] table, string text)
        {
            foreach (TableOneBlock block in table) { block.Text = text; }
        }

        // texts from [col, row] along the row (or down the column with Info)
        public static void SetTexts(TableOneBlock[,] table, EnumTextsFlags flags, int col, int row, params string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                int c = (flags & EnumTextsFlags.Info) != 0 ? col : col + i;
                int r = (flags & EnumTextsFlags.Info) != 0 ? row + i : row;
                if (c >= table.GetLength(0) || r >= table.GetLength(1)) { break; }
                table[c, r].Flags = flags;
                table[c, r].Text = (flags & EnumTextsFlags.AutoSubTitlesAsClearName) != 0 ? texts[i].Trim() : texts[i];
            }
        }

        // the table as a Border (scaled to its size), texts stay bound to the blocks
        public static Border CreateVisibleTable(TableOneBlock[,] table, EnumCreateFlags flags)
        {
            Grid grid = new Grid();
            for (int col = 0; col < table.GetLength(0); col++) { grid.ColumnDefinitions.Add(new ColumnDefinition()); }
            for (int row = 0; row < table.GetLength(1); row++) { grid.RowDefinitions.Add(new RowDefinition()); }

            for (int col = 0; col < table.GetLength(0); col++)
            {
                for (int row = 0; row < table.GetLength(1); row++)
                {
                    TextBlock tb = new TextBlock() { Margin = new Thickness(4, 2, 4, 2), HorizontalAlignment = HorizontalAlignment.Center };
                    tb.SetBinding(TextBlock.TextProperty, new Binding(nameof(TableOneBlock.Text)) { Source = table[col, row] });
                    if ((table[col, row].Flags & EnumTextsFlags.Titles) != 0) { tb.FontWeight = FontWeights.Bold; }

                    Border cell = new Border() { BorderBrush = System.Windows.Media.Brushes.Black, BorderThickness = new Thickness(0.5), Child = tb };
                    Grid.SetColumn(cell, col);
                    Grid.SetRow(cell, row);
                    grid.Children.Add(cell);
                }
            }

            StackPanel panel = new StackPanel() { Margin = new Thickness(5) };
            if ((flags & EnumCreateFlags.HeaderUsed) != 0)
            {
                Text = new TextBlock() { Margin = new Thickness(0, 0, 0, 5), HorizontalAlignment = HorizontalAlignment.Center };
                panel.Children.Add(Text);
            }
            panel.Children.Add(grid);

            return new Border() { Child = new Viewbox() { Stretch = Stretch.Uniform, Child = panel } };
        }
    }
}
