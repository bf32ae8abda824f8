/*
 * Defines two flyweight event types, FolderSelected and FolderRenamed. The static constructor
 * builds each event name from the full type name plus a suffix. It registers one instance per name
 * in the inherited m_flyWeights table. The static properties always return those shared instances,
 * so callers such as FolderPaneCommandExecutor can compare events by reference. The protected
 * constructor keeps other code from creating further instances.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for FolderPaneEvents.
	/// </summary>
	public class FolderPaneEvents: UserControlEvents
	{
		#region Fields
        /// <summary>
        /// Event Constant.
        /// </summary>
        static private string FOLDER_SELECTED;	
		/// <summary>
        /// Event Constant.
        /// </summary>
        static private string FOLDER_RENAMED;
		#endregion Fields
		#region Constructors
		static FolderPaneEvents()
        {
            // Including the full type name keeps these names distinct from events registered by
            // other event classes in the same table.
            FOLDER_SELECTED			= typeof(FolderPaneEvents).FullName + ".FolderSelected";
            FOLDER_RENAMED			= typeof(FolderPaneEvents).FullName + ".FolderRenamed";
            
            m_flyWeights.Add (FOLDER_SELECTED,		new FolderPaneEvents (FOLDER_SELECTED));
            m_flyWeights.Add (FOLDER_RENAMED,		new FolderPaneEvents (FOLDER_RENAMED));         
        }

        protected FolderPaneEvents (string eventName) : base (eventName){}
		#endregion Constructors
		#region Properties
        public static FolderPaneEvents FolderSelected 
        { 
            get { 
                    return (FolderPaneEvents) m_flyWeights [FOLDER_SELECTED]; 
            }
        }

        public static FolderPaneEvents FolderRenamed 
        { 
            get { 
                    return (FolderPaneEvents) m_flyWeights [FOLDER_RENAMED]; 
            }
        }
		#endregion Properties
	}
}
