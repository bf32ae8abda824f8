using System;
using System.Windows.Forms;
using System.Drawing;

namespace Calbelia.Pen.PlugIns.Business
{
	#region PluginItem
	/// <summary>
	/// An Acion Item Class for the currently selected Plugin
	/// </summary>
	public class PluginItem
	{
		#region Attributes
		/// <summary>
		/// Action ID of the plugin action item
		/// </summary>
		protected Int32 m_actionID;

		/// <summary>
		/// Item Text for the action item that contains localized
		/// text as specified in the resource file(s)
		/// </summary>
		protected string m_actionItemText;

		/// <summary>
		/// Action Item Image
		/// </summary>
		protected Image m_actionImage;

		/// <summary>
		/// Application running the Plugin
		/// </summary>
		protected IPenActions m_penAction;

        /// <summary>
        /// Incoming/Outgoing Action Type
        /// </summary>
        protected IO_ACTIONTYPE m_penActionType;

        /// <summary>
        /// Plugin Class Name
        /// </summary>
        protected string m_pluginClass;

        /// <summary>
        /// Plugin Location
        /// </summary>
        protected string m_pluginLocation;

		/// <summary>
		/// Tool Tip to be displayed for the action item
		/// </summary>
		protected string m_actionToolTip;


		#endregion

		#region Properties 
		/// <summary>
		/// Sets a Plugin action Id for the plugin
		/// </summary>
		public Int32 ActionID 
		{
			// No range check is made; any Int32 is stored and is the only key PluginIdComparer
			// sorts by.
			get { return m_actionID;}
			set { m_actionID = value;}
		}
		/// <summary>
		/// Localized Text for the Plugin
		/// </summary>
		public string ActionItemText
		{
			get { return m_actionItemText;}
			set { m_actionItemText = value;}
        }
        /// <summary>
        /// Plugin Action Image 
        /// </summary>
        public Image ActionImage
		{
			// The item keeps the reference as given; nothing here disposes the image.
			get { return m_actionImage;}
			set { m_actionImage = value;}
        }
        /// <summary>
        /// Sets the IPenAction of the pluing
        /// </summary>
        public IPenActions PlugIn
        {
            // This is the implementation that receives the action; it is stored as given and may
            // be null, for example after the default constructor.
            get { return m_penAction; }
            set { m_penAction = value; }
        }
        /// <summary>
        /// Gets or sets the Plugin Class Name
        /// </summary>
        public string PluginClass
        {
            get { return m_pluginClass; }
            set { m_pluginClass = value; }
        }
        /// <summary>
        /// Gets or sets the Plugin Loaction
        /// </summary>
        public string PluginLocation
        {
            get { return m_pluginLocation; }
            set { m_pluginLocation = value; }
        }
        /// <summary>
        /// Gets or sets the Action Type and sets the IO_ACTIONTYPE
        /// that can be IO_ACTIONTYPE.IO_EXPORT or IO_ACTIONTYPE.IO_IMPORT
        /// </summary>
        public IO_ACTIONTYPE PluginActionType
        {
            // The default value is IO_EXPORT (0) unless set, and the four-argument constructor
            // does not set it either.
            get { return m_penActionType; }
            set { m_penActionType = value; }
        }

		/// <summary>
		/// Gets and Sets Item Tool Tip for the Plugin Action Item
		/// </summary>
		public string ActionToolTip
		{
			get{ return m_actionToolTip;}
			set{ m_actionToolTip = value;}
		}
        #endregion

		#region Constructor
		/// <summary>
		/// Default Constructor - creates a plugin action item with default values
		/// </summary>
		public PluginItem()
		{

        }

        /// <summary>
        /// Custom Constructor - creates a plugin action item with custom values.
        /// </summary>
        /// <param name="actionID">Action ID of the plugin action item</param>
        /// <param name="actionItemText">Localized Item Text</param>
        /// <param name="actionImage">Plugin Action Image</param>
        /// <param name="penAction">IPenAction class of the plugin</param>
		public PluginItem( Int32 actionID, 
						  string actionItemText, 
						  Image actionImage,
                          IPenActions penAction )
		{
			// Only these four fields are set; the action type, class name, location and tooltip
			// keep their defaults (IO_EXPORT and null strings).
			m_actionID = actionID;
			m_actionItemText = actionItemText;
			m_actionImage = actionImage;
			m_penAction = penAction;
		}
		#endregion
	}
	#endregion
}
