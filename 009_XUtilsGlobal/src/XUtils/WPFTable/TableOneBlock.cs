using System.ComponentModel;

namespace XUtils.WPFTable
{
    // One cell of a table, the shown TextBlock follows Text
    public class TableOneBlock : INotifyPropertyChanged
    {
        string text = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text
        {
            get { return text; }
            set { text = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text))); }
        }

        public WPFTableMain.EnumTextsFlags Flags { get; set; }
    }
}
