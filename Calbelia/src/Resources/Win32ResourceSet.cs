namespace Calbelia.Resources
{
	using System.Reflection;
	using System.Collections;
	using System.Globalization;
	using System.Resources;
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing;
	using Require = Calbelia.Diagnostics.DesignByContract.Check.Require;

	///<summary>
	/// Specialized ResourceSet dealing with Win32 resources embedded as satellite assemblies.
	///</summary>
	public class Win32ResourceSet : ResourceSet
	{
		///<summary>
		/// Constructor builds the Win32ResourceSet to parse all embedded satellite resources.
		///</summary>
		///<param name="baseName">Basename of the satellite (used like a namespace for all resources embedded inside this satellite assembly).</param>
		///<param name="assembly">Satellite assembly to parse for the embedded resources.</param>
		public Win32ResourceSet(string baseName, Assembly assembly)
		{
			Require.IsTrue(assembly != null, "assembly is null");
			Require.IsTrue(baseName != null, "basename is null");

			m_assembly = assembly;
			// The trailing dot makes the prefix match exactly the namespace segment and is
			// stripped off to form each resource id.
			m_baseName = baseName + '.';
			CreateCaseInsensitiveTable();
			
			foreach (string resourceId in m_caseInsensitiveTable.Values)
			{
				// Each id gets a null entry so ContainsKey succeeds while the object itself is
				// only loaded on first GetObject.
				Table[resourceId] = null; // because win32 resource (i.e. ProjectLogo.gif) are lazy loaded when asked for.
			}
		}

		///<summary>
		/// Skips the reading that normally goes through the table.  There is nothing
		/// to read from this resource type.
		///</summary>        
		protected override void ReadResources()
		{
		}
		
		///<summary>
		/// Disposes the Win32ResourceSet.  This involves clearing the underlying Hashtable
		/// and calling dispose on any Disposable resources.
		///</summary>
		///<param name="disposing">True if we are in the process of disposing, false if we are finalizing.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Table != null)
				{
					foreach (object o in Table.Values)
					{
						// Only loaded entries hold objects; ids never requested are still null and
						// are skipped.
						if ((o != null) && (o is IDisposable))
						{
							((IDisposable)o).Dispose();
						}
					}

					Table.Clear();
				}

				m_caseInsensitiveTable = null;
			}

			base.Dispose(disposing);
		}

		// Given a particular resource name, return the string.
		
		///<summary>
		/// Returns the string for the given resource Name.
		/// Calls the overloaded GetString with ignoreCase == false.
		///</summary>
		///<param name="resourceId">The resource id to look up.</param>
		public override string GetString(string resourceId)
		{
			return GetString(resourceId, false);
		}
		
		///<summary>
		/// Returns the string for the given resource Name.
		/// This method is not used by the Win32ResourceSet as it does not contain
		/// any native Win32 strings.
		///</summary>
		///<param name="resourceId">Resource ID to look up.</param>
		///<param name="ignoreCase">True to ignore case.</param>
		///<exception cref="System.InvalidOperationException">Exception is always thrown because the Win32ResourceSet does not contain any native strings.</exception>
		///<returns>Nothing, as it should never be called.</returns>
		public override string GetString(string resourceId, bool ignoreCase)
		{
			throw new InvalidOperationException("No Win32 string resource");
		}
		
		// Given a particular resource name, return the resource object.
		
		///<summary>
		/// Builds the embedded resource name from the resource.
		/// It appends the resource to the baseName to create the resource ID.
		/// If the resource exists, its dynamically loaded into native object format.
		///</summary>
		///<param name="resourceId">Name of the resource.</param>
		///<returns>Created native object type serialized from the embedded resource.</returns>
		public override object GetObject(string resourceId)
		{
			return GetObject(resourceId, false);
		}

		///<summary>
		/// Builds the embedded resource name from the resource.
		/// It appends the resource to the baseName to create the resource ID.
		/// If the resource exists, its dynamically loaded into native object format.
		///</summary>
		///<param name="resourceId">Name of the resource.</param>
		///<param name="ignoreCase">True to ignore case when looking up the resource.</param>
		///<returns>Created native object type serialized from the embedded resource, or null if the type is not supported.</returns>
		public override object GetObject(string resourceId, bool ignoreCase)
		{
			object returnValue = null;

			// With ignoreCase the id is mapped to its stored spelling; an unknown id becomes null
			// and returns null below.
			resourceId = ignoreCase ? GetCaseInsensitiveResourceId(resourceId) : resourceId;
			
			if ((resourceId == null) || !Table.ContainsKey(resourceId))
			{
				return null;
			}

			returnValue = Table[resourceId];
						
			if (returnValue != null)
			{
				return returnValue;
			}
			
			// Not loaded yet, need to lazy load embedded resource.
			string resourceName = m_baseName + resourceId;
			Stream stream = m_assembly.GetManifestResourceStream(resourceName);

			if (stream == null)
			{
				// Both tables drop the id so a missing stream is not looked up again; later calls
				// return null from the ContainsKey check.
				Table.Remove(resourceId); //drop from table so we don't repeatedly do this lookup
				m_caseInsensitiveTable.Remove(resourceId.ToLower());
				return null;
			}
			
			// Only the extension picks the loader; an unlisted extension leaves the value null, so
			// the id stays unloaded and is retried each call.
			string extension = Path.GetExtension(resourceId).ToLower();

			try 
			{ 
				switch(extension)
				{
					case ".bmp":
						returnValue = new Bitmap(stream);
						break;
					case ".cur":
						returnValue = new Cursor(stream);
						break;
					case ".ico":
						returnValue = new Icon(stream);
						break;
					case ".jpg":
					case ".png":
					case ".gif":
						returnValue = Image.FromStream(stream);
						break;
				}
			} 
			finally
			{
				// Runs even when a constructor throws, storing null so the exception propagates
				// and the next call tries again.
				Table[resourceId] = returnValue;
			}

			return returnValue;
		}
		
		///<summary>
		/// Creates a case insensitive table of resourceId and original ResourceId.
		/// Creates a lookup Hashtable like a dictionary in the format resrouceId.ToLower() = originalResourceId
		/// This is used because we can't just do s.lower() to find a match.
		///</summary>
		private void CreateCaseInsensitiveTable()
		{
			m_caseInsensitiveTable = new Hashtable();
			CompareInfo compare = CultureInfo.InvariantCulture.CompareInfo;
			string[] resourceNames = m_assembly.GetManifestResourceNames();
			
			foreach (string resourceName in resourceNames)
			{
				if (!compare.IsSuffix(resourceName, ".resources", CompareOptions.IgnoreCase))
				{
					if (compare.IsPrefix(resourceName, m_baseName))
					{
						string resourceId = resourceName.Substring(m_baseName.Length);
						m_caseInsensitiveTable[resourceId.ToLower()] = resourceId;
					}
				}
			}
		}
		
		/// <summary>
		/// Given a case insensitive resource ID, returns the appropriate resource ID.
		/// Checks the cached table with resourceId.ToLower() and gets the proper resourceId string from the cached Hashtable.
		/// </summary>
		/// <param name="resourceId">Case insensitive resource id.</param>
		/// <returns>Case sensitive ID.</returns>
		private string GetCaseInsensitiveResourceId(string resourceId)
		{
			string val = resourceId.ToLower();
			
			if (!m_caseInsensitiveTable.ContainsKey(val))
			{
				return null;
			}
			
			return (string)m_caseInsensitiveTable[val];
		}
		
		private Assembly m_assembly;
		private string m_baseName;
		private Hashtable m_caseInsensitiveTable = null;
	}
}
