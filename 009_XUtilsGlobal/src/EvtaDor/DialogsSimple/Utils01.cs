using System.Windows;

namespace EvtaDor.DialogsSimple
{
  public static class Utils01
  {
    public enum EnumToWhat { Width, Height, Big, Small }

    /// <summary>
    /// Size of the dialog as percent of the owner (Width / Height only, Big = both, Small = both but not bigger than now)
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

      if (toWhat != EnumToWhat.Height)
        dlg.Width = width;
      if (toWhat != EnumToWhat.Width)
        dlg.Height = height;

      dlg.Owner = owner;
      dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
    }
  }
}
