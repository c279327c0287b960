namespace XUtils.Setup
{
    // Position and size of a window (dialog) kept in a setup
    public class SetupDialogPosition
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
