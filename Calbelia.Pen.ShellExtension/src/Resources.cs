/*
 * Exposes the shared Calbelia resource manager to this assembly, adding the assembly's own tables
 * so its string keys resolve, and re-declares the base accessors through casts.
 */
using System.Reflection;

namespace Calbelia.Pen.ShellExtension
{
	/// <summary>
	/// Provide a <see cref="Calbelia.Resources"/> manager that converts all handcoded messages.
	/// </summary>
	class Resources : Calbelia.Pen.Resources
	{
		#region WinFormsLibrary.Utility.Resources redefinition (for Compact Framework compatibility)

		/// <summary>
		/// Runs before the first static access, so lookups through Manager already see this
		/// assembly.
		/// </summary>
		static Resources()
		{
			Resources.Manager.Add(Assembly.GetExecutingAssembly());
		}

		public static new Calbelia.Resources.ResourceStacks Manager
		{
			get
			{
				// Applies the configured UI culture on every access, so each lookup uses it.
				Configuration.SetCurrentUICulture();
				return (Calbelia.Resources.ResourceStacks)Calbelia.Pen.Resources.Manager;
			}
		}

		public static new Calbelia.Resources.IResourceTable All
		{
			get
			{
				return (Calbelia.Resources.IResourceTable)Calbelia.Pen.Resources.All;
			}
		}

		public static new Calbelia.Resources.IResourceTable Utils
		{
			get
			{
				return (Calbelia.Resources.IResourceTable)Calbelia.Pen.Resources.Utils;
			}
		}

		public static new Calbelia.Resources.IResourceTable Base
		{
			get
			{
				return (Calbelia.Resources.IResourceTable)Calbelia.Pen.Resources.Base;
			}
		}

		#endregion //WinFormsLibrary.Utility.Resources redefinition (for Compact Framework compatibility)
	}  
}
