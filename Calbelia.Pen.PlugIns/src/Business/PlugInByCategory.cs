namespace Calbelia.Pen.PlugIns.Business
{
	#region PlugInByCategory enumeration
	/// <summary>
	/// This enumeration defines different plugin categories that can be used
	/// to specify different categories of plugins.
	/// </summary>
    public enum PlugInByCategory
    {
        /// <summary>
        /// This category defines that the plugin has no category.
        /// </summary>
        NoCategory = 0,
        /// <summary>
        /// This category defines menu items that will be globalized inside the Menu specified
        /// in the Calbelia Pen Extensions Menu category Calbelia Pen iO for example: Tools
        /// </summary>
        MenuByCategory = 1,
        /// <summary>
        /// This category will define toolbar items that will be globalized in the toolbar specified by
        /// Calbelia Pen iO
        /// </summary>
        ToolbarByCategory = 2,
	}
	#endregion

	#region PlugInComponentType enumeration
	/// <summary>
    /// This enumeration defines the type of UserInterface component that a plugin can interact
	/// </summary>
    public enum PlugInComponentType
    {
		/// <summary>
		/// This component defines that the Plugin Items will be defined for the toolbar
		/// </summary>
		PluginToolbar = 1,
		/// <summary>
		/// This component defines that the Plugin Items will be defined for the Menus
		/// </summary>
		PluginMenu = 2,
		/// <summary>
		/// This component defines that the Plugin Items will be defined for the Content List Controls
		/// </summary>
		PluginListItem = 3,
		/// <summary>
		/// This component defines that the Plugin Items will be defined for the Combo Box Controls
		/// </summary>
		PluginComboItem = 4,
		/// <summary>
		/// This component defines that the Plugin Items will be defined for the Context Menu Item
		/// </summary>
		PluginContextMenu = 5,
	}
	#endregion

	#region ExecutionStatus enumeration
	/// <summary>
	/// This enumeration defines the execution status of the plugin action to be executed
	/// </summary>
	public enum ExecutionStatus
	{
		/// <summary>
		/// This status indicates that the plugin has been found
		/// </summary>
		PluginFound = 0,
		/// <summary>
		/// This status indicates that the plugin has not been found
		/// </summary>
		PluginNotFound = 1,
	}
	#endregion
}
