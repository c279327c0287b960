namespace XUtils.Setup
{
    // Position and size of a window (dialog) kept in a setup
    public class SetupDialogPosition
    {
    }
}
