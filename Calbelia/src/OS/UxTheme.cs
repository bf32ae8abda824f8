/*
 * Imports two theme functions. IsAppThemed tells whether visual styles apply to the application,
 * and GetCurrentThemeName fills three caller buffers, each passed with its capacity, with the
 * theme file, color scheme and size names, returning 0 on success.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Calbelia.OS
{
    public class UxTheme
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern int GetCurrentThemeName(System.Text.StringBuilder ThemeFileName, 
            Int32 SizeThemeFileName, 
            System.Text.StringBuilder ColorScheme, 
            Int32 SizeColorScheme, 
            System.Text.StringBuilder SizeName, 
            Int32 SizeSizeName);

        [DllImport("uxtheme.dll")]
        public static extern bool IsAppThemed();
    }
}
