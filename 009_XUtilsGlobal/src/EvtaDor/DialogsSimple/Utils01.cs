using System.Windows;

namespace EvtaDor.DialogsSimple
{
  public static class Utils01
  {
    public enum EnumToWhat { Big, Small }

    /// <summary>
    /// Size of the dialog as percent of the owner (Big, Small = not bigger than now), 0 % keeps the size
    /// </summary>
    public static void SetDialogSizeToOwner(Window owner, Window dlg, int percentWidth, int percentHeight, EnumToWhat toWhat)
    {
      if (owner == null || dlg == null)
        return;

      double width = owner.ActualWidth * percentWidth / 100.0;
      double height = owner.ActualHeight * percentHeight / 100.0;

      if (toWhat == EnumToWhat.Small)
      {
        if (!double.IsNaN(dlg.Width) && dlg.Width < width)
          width = dlg.Width;
        if (!double.IsNaN(dlg.Height) && dlg.Height < height)
          height = dlg.Height;
      }

      if (percentWidth > 0)
        dlg.Width = width;
      if (percentHeight > 0)
        dlg.Height = height;

      dlg.Owner = owner;
      dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
    }
  }
}
