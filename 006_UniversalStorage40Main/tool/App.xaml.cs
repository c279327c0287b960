using System.Windows;

namespace UniversalStorageV4Tool
{
  /// <summary>
  /// The storage tool: starts MainWindow, which opens its own storage.
  /// </summary>
  public partial class App : Application
  {
  }
}
