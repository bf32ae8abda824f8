namespace Calbelia.Pen.Editor {
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants {

        /// <summary>
        /// Selectable stroke widths, ordered from thinnest to thickest.
        /// </summary>
        public static int[] LineWidths = new int[]{1,2,3,4,5,6,7,8,9,10};

        // File name of the page background reference
        public static string BackgroundReferenceFileName = "BackgroundReference.xml";
	}
}
