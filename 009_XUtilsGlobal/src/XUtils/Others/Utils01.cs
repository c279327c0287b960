/*
 * Makes a WPF window the owner of a WinForms form by writing the window's handle into the form's
 * window data through user32.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace XUtils.Others
{
    public static class Utils01
    {
        const int GWL_HWNDPARENT = -8;

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong32(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        // WPF window as the owner of a WinForms form (the form stays above it)
        public static void SetOwner(System.Windows.Forms.Form form, System.Windows.Window owner)
        {
            IntPtr ownerHandle = new WindowInteropHelper(owner).Handle;
            // A 64-bit process needs the pointer-sized SetWindowLongPtr; the 32-bit SetWindowLong
            // would cut the handle down to 32 bits.
            if (IntPtr.Size == 8) { SetWindowLongPtr64(form.Handle, GWL_HWNDPARENT, ownerHandle); }
            else { SetWindowLong32(form.Handle, GWL_HWNDPARENT, ownerHandle.ToInt32()); }
        }
    }
}
