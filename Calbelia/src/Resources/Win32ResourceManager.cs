namespace Calbelia.Resources
{
	using System;
	using System.Reflection;
	using System.Globalization;
	using System.Resources;

	///<summary>
	/// Specialized ResourceManager to deal with native Win32 resources, embedded in satellite assemblies.
	///</summary>
	public class Win32ResourceManager : ResourceManager
	{
		///<summary>
		/// Constructor to build the Win32ResourceManager.
		///</summary>
		///<param name="baseName">Basename of the underlying resources.resx files.</param>
		///<param name="assembly">Main assembly from which the Win32ResourceManager reads the default resource assemblies.</param>
		public Win32ResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
		}

		///<summary>
		/// Builds the embedded resource name from the class name to search.
		/// It maps the classname into the proper ressource name by prepending the baseNameField.
		/// The baseName is used as a namespace in satellite assemblies, while the file name is blank.
		///</summary>
		///<param name="culture">Desired culture</param>
		///<returns>Embedded resource name to look for.</returns>
		protected override string GetResourceFileName(CultureInfo culture)
		{
			// Satellite resources are named by the base name used as a namespace, so the file name
			// is the base name alone with no culture suffix or extension.
			return BaseNameField;
		}

		///<summary>
		/// Lookup the underlying ResourceSet for the given culture.  This may 
		/// involve attempting to create a ResourceSet, and then storing it in
		/// the dictionary if it exists.
		///</summary>
		///<param name="culture">The culture we want resources for.</param>
		///<param name="createIfNotExists">Whether to create the ResourceSet if it doesn't already exist.</param>
		///<param name="tryParents">Whether to search up the CultureInfo's hierarchy for a set of resources.</param>
		/// <returns>The resource set for a particular culture.  May be null.</returns>
		/// <exception cref="MissingManifestResourceException">Exception if none of the resources corresponds to the culture.</exception>
		protected override ResourceSet InternalGetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents)
		{
			ResourceSet resourceSet = (ResourceSet)ResourceSets[culture];
			
			if (resourceSet != null)
			{
				return resourceSet;
			}

			// The neutral language's resources live in the main assembly, so that culture is
			// looked up under the invariant culture.
			CultureInfo currentCulture = (culture == ResourceManager.GetNeutralResourcesLanguage(MainAssembly)) ? CultureInfo.InvariantCulture : culture;
			
			resourceSet = (ResourceSet)ResourceSets[currentCulture];

			if (resourceSet != null)
			{
				return resourceSet;
			}

			Assembly satellite = GetResourceAssembly(currentCulture);
			
			if (satellite != null)
			{
				if (FindResourceNamespace(satellite, BaseNameField))
				{
					resourceSet = new Win32ResourceSet(BaseNameField, satellite);
					// The set is cached under the requested culture, not the mapped one, so the
					// next lookup for the same culture returns it from the first check.
					ResourceSets[culture] = resourceSet;
					return resourceSet;
				}
			}

			// Recursion ends once the main assembly has been tried; a culture with no satellite
			// gives a null assembly here and continues to its parent. The parent's result is not
			// cached under this culture.
			if (tryParents && (satellite != MainAssembly))
			{
				resourceSet = InternalGetResourceSet(culture.Parent, createIfNotExists, tryParents);
			}

			return resourceSet;
		}

		///<summary>
		/// Constructor to build the ResourceManager.
		/// Hide the base constructor.
		///</summary>
		/// <param name="baseName">The root name.</param>
		/// <param name="assembly">The main assembly for the application.</param>
		/// <param name="usingResourceSet">The object type we want to use as our ResourceSet implementor.</param>
		private Win32ResourceManager(string baseName, Assembly assembly, System.Type usingResourceSet) : base(baseName, assembly, usingResourceSet)
		{
		}

		///<summary>
		/// Constructor to build the ResourceManager.
		/// Hide the base constructor.
		///</summary>
		///<param name="resourceSource">Type whose namespace and assembly locate the resources.</param>
		private Win32ResourceManager(System.Type resourceSource) : base(resourceSource){}

		/// <summary>
		/// Returns the main assembly for the invariant culture, and null when no satellite can be
		/// loaded for the culture.
		/// </summary>
		private Assembly GetResourceAssembly(CultureInfo culture)
		{
			if (culture == CultureInfo.InvariantCulture)
			{
				return MainAssembly;
			}
		
			Version satelliteVersion = GetSatelliteContractVersion(MainAssembly);

			try
			{
				return MainAssembly.GetSatelliteAssembly(culture, satelliteVersion);
			}
			catch (System.Threading.ThreadAbortException)
			{
				// A thread abort is rethrown so the catch-all below does not swallow it; any other
				// failure counts as a missing satellite.
				throw;
			}
			catch
			{
				return null;
			}
		}

		///<summary>
		/// Checks the list of all resources stored within this assembly for a potential satellite.
		///</summary>
		///<param name="satellite">Satellite assembly to look through</param>
		///<param name="nameSpace">Namespace to search for</param>
		///<returns>True if the resource is found, false otherwise</returns>
		private bool FindResourceNamespace(Assembly satellite, string nameSpace)
		{
			CompareInfo compare = CultureInfo.InvariantCulture.CompareInfo;
			string[] resourceNames = satellite.GetManifestResourceNames();
			
			foreach (string resourceName in resourceNames)
			{
				// Compiled .resources files are skipped; only loose embedded files such as images
				// count as Win32 resources.
				if (!compare.IsSuffix(resourceName, ".resources", CompareOptions.IgnoreCase))
				{
					// The trailing dot keeps a base name "A" from matching resources under "AB".
					if (compare.IsPrefix(resourceName, nameSpace + '.'))
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
