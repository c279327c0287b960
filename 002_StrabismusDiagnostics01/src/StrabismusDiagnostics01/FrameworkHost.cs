/*
 * Forwards framework requests for window actions to the main window. Only the request to refresh
 * the task control buttons is acted on, by rebuilding both button rows; every other request is
 * ignored.
 */
using FrameworkClasses.Common;

namespace StrabismusDiagnostics01
{
    /// <summary>
    /// FrameworkCommon hlavniho okna: pozadavky tasku na okno (AskAction) obslouzi MainWindow.
    /// </summary>
    public class FrameworkHost : FrameworkCommon
    {
        private readonly MainWindow mainWindow;

        public FrameworkHost(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        public override void AskAction(EnumFrameworkAskAction askAction)
        {
            if (askAction == EnumFrameworkAskAction.UpDateTaskControlButtons)
            {
                mainWindow.ControlButtonsBuild();
            }
        }
    }
}
