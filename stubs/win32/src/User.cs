// Stands in for user32's window calls over the windows of Mono's own Windows Forms driver, whose
// handles the native stand-in libuser32.so hands here: ShowWindow shows or hides the form of a
// handle (SW_HIDE is 0) and answers whether it was visible.
using System;
using System.Windows.Forms;

namespace Win32Host
{
    public static class User
    {
        public static bool ShowWindow(IntPtr hwnd, int cmd)
        {
            Control control = Control.FromHandle(hwnd);
            if (control == null)
                return false;
            bool wasVisible = control.Visible;
            control.Visible = cmd != 0;
            return wasVisible;
        }
    }
}
