/*
 * Attribute for a property that names the resource keys for its localized display name and
 * description. GlobalizedPropertyDescriptor reads Name and Description from it, and when either is
 * empty it builds a key from the property's display name.
 */
using System;

namespace Calbelia.Pen.SoftwareConfiguration.Utilities
{
	[AttributeUsage ( AttributeTargets.Property,
		AllowMultiple=false, Inherited=true)]
	public class GlobalizedPropertyAttribute : Attribute
	{
		private string resourceName = "";
		/// <summary>
		/// Empty by default, which makes the descriptor look up the property's display name plus
		/// "Description".
		/// </summary>
		private string resourceDescription = "";

		#region constructor
		public GlobalizedPropertyAttribute(string name)
		{
			resourceName = name;
		}
		#endregion

		#region properties
		public string Name
		{
			get{ return resourceName;}
			set{ resourceName = value;}
		}
		
		public string Description
		{
			get{ return resourceDescription;}
			set{ resourceDescription = value;}
		}
		#endregion
	}
}
