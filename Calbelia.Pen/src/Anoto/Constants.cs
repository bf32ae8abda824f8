/*
 * Holds shared drawing values: one float named Dot and a palette of sixteen opaque RGB colors,
 * plus NbAnotoColor giving the palette size. All members are static fields rather than constants,
 * so any code can reassign them at run time and every reader sees the new value.
 */
namespace Calbelia.Pen.Anoto {
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants {

        public static float Dot = 0.3f;
	}

    /// <summary>
    /// Summary description for Colors.
    /// </summary>
    public class Colors {

        /// <summary>
        /// Each color uses the three-argument FromArgb, so alpha is 255; colors made this way carry
        /// no known-color name, so Equals against a System.Drawing.Color property with the same RGB
        /// returns false.
        /// </summary>
        public static System.Drawing.Color PenBlue = System.Drawing.Color.FromArgb(42, 0, 140);
        public static System.Drawing.Color Black = System.Drawing.Color.FromArgb(0, 0, 0);
        public static System.Drawing.Color Gray = System.Drawing.Color.FromArgb(130, 120, 110);
        /// <summary>
        /// White uses 254 per channel, not 255.
        /// </summary>
        public static System.Drawing.Color White = System.Drawing.Color.FromArgb(254, 254, 254);
        public static System.Drawing.Color DarkBlue = System.Drawing.Color.FromArgb(30, 70, 110);
        public static System.Drawing.Color Blue = System.Drawing.Color.FromArgb(50, 100, 200);
        public static System.Drawing.Color Purple = System.Drawing.Color.FromArgb(150, 50, 150);
        public static System.Drawing.Color Pink = System.Drawing.Color.FromArgb(250, 74, 150);
        public static System.Drawing.Color Brown = System.Drawing.Color.FromArgb(110, 10, 0);
        public static System.Drawing.Color DarkRed = System.Drawing.Color.FromArgb(170, 10, 30);
        public static System.Drawing.Color Red = System.Drawing.Color.FromArgb(250, 0, 0);
        public static System.Drawing.Color Orange = System.Drawing.Color.FromArgb(250, 100, 0);
        public static System.Drawing.Color DarkGreen = System.Drawing.Color.FromArgb(0, 100, 0);
        public static System.Drawing.Color Green = System.Drawing.Color.FromArgb(24, 150, 24);
        public static System.Drawing.Color LightGreen = System.Drawing.Color.FromArgb(0, 254, 24);
        public static System.Drawing.Color Yellow = System.Drawing.Color.FromArgb(224, 224, 0);

        /// <summary>
        /// Matches the sixteen colors above but is not computed from them, so adding or removing a
        /// color means changing this count by hand.
        /// </summary>
        public static int NbAnotoColor = 16;                
    }
}
