namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// Generic object for storing colors (ColorARGB and Name)
	/// </summary>
	internal class CustomColor
	{
		/// <summary>
		/// Stores the color in ARGB format. A color can be parsed by using System.Drawing.Color.FromArgb(..)
		/// </summary>
		private int m_colorARGB;
		public int ColorARGB { get { return m_colorARGB; } }

		/// <summary>
		/// Stores the associated text with our color such as Yellow, Blue, Custom etc.
		/// </summary>
		private string m_name;
		public string Name { get { return m_name; } }
		
		/// <summary>
		/// The name is returned by ToString, so it is the text a list or combo box shows for this
		/// color; the ARGB value is stored as given.
		/// </summary>
		public CustomColor(int argb, string name)
		{			
			m_colorARGB = argb;
			m_name = name;
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
