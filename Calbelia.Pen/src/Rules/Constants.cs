namespace Calbelia.Pen.Rules {
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants {
        /// <summary>
        /// Name of the rules file read by the rules module.
        /// </summary>
        public static string RulesFileName = "Rules.xml";
	}
}
