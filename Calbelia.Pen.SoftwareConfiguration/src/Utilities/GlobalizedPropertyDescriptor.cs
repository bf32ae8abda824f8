/*
 * Wraps a PropertyDescriptor so that a property grid shows localized names and descriptions.
 * DisplayName and Description find a resource key from GlobalizedPropertyAttribute or from the
 * wrapped display name and look it up on each read. Values, metadata and reset or serialize
 * behavior all pass through to the wrapped descriptor.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Pen.SoftwareConfiguration.Utilities
{
	/// <summary>
	/// A PropertyDescriptor implementation
	/// based on an internal basePropertyDescriptor
	/// </summary>
	public class GlobalizedPropertyDescriptor : PropertyDescriptor 
	{
		private PropertyDescriptor basePropertyDescriptor = null;
		/// <summary>
		/// Overwritten on every DisplayName read and not used as a cache.
		/// </summary>
		private string localizedName = "";
		private string localizedDescription = "";

		#region constructor

		/// <summary>
		/// The base constructor copies the wrapped descriptor's name and attributes.
		/// </summary>
		public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
		{
			this.basePropertyDescriptor = basePropertyDescriptor;
		}
		#endregion

		#region implementation
		public override bool CanResetValue(object component)
		{
			return basePropertyDescriptor.CanResetValue(component);
		}
		
		public override Type ComponentType
		{
			get{ return basePropertyDescriptor.ComponentType;}
		}
		
		public override string DisplayName
		{
			get
			{
				// The key comes from the attribute's Name, or else from the wrapped display name.
				// For example, an unmarked property LineWidth uses the key "LineWidth".
				string defaultResourceName = "";
				foreach (Attribute attr in basePropertyDescriptor.Attributes)
				{
					// The type must match exactly, so attributes derived from
					// GlobalizedPropertyAttribute are ignored.
					if(attr.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						defaultResourceName = ((GlobalizedPropertyAttribute) attr).Name;
					}
				}
				if(defaultResourceName.Length == 0)
				{
					defaultResourceName = basePropertyDescriptor.DisplayName;
				}
				// Looked up in the HandwrittenData utilities resource manager, while Description
				// uses the unqualified Resources.Manager.
				localizedName = Calbelia.Pen.HandwrittenData.Utilities.Resources.Manager.GetString(defaultResourceName);
				// A null lookup falls back to the wrapped display name, so a missing key shows the
				// plain name.
				return (localizedName == null? basePropertyDescriptor.DisplayName : localizedName);
			}
		}
		
		public override string Description
		{
			get
			{
				string defaultResourceDescription = "";
				foreach (Attribute attr in basePropertyDescriptor.Attributes)
				{
					if(attr.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						defaultResourceDescription = ((GlobalizedPropertyAttribute) attr).Description;
					}
				}
				if(defaultResourceDescription.Length == 0)
				{
					// Unlike DisplayName, the fallback key always adds the suffix. For example,
					// LineWidth uses "LineWidthDescription".
					defaultResourceDescription = basePropertyDescriptor.DisplayName + "Description";
				}
				localizedDescription = Resources.Manager.GetString(defaultResourceDescription);
				// A missing resource gives an empty description rather than null.
				return (localizedDescription == null? "" : localizedDescription);
			}
		}

		/// <summary>
		/// From here on every member forwards to the wrapped descriptor, so only the displayed text
		/// differs from the original property.
		/// </summary>
		public override object GetValue(object component)
		{
			return basePropertyDescriptor.GetValue(component);
		}

		public override bool IsReadOnly
		{
			get{ return basePropertyDescriptor.IsReadOnly;}
		}

		public override string Name
		{
			get{ return basePropertyDescriptor.Name;}
		}
		
		public override Type PropertyType
		{
			get{ return basePropertyDescriptor.PropertyType;}
		}
		
		public override void ResetValue(object component)
		{
			basePropertyDescriptor.ResetValue(component);
		}
		
		public override bool ShouldSerializeValue(object component)
		{
			return basePropertyDescriptor.ShouldSerializeValue(component);
		}

		public override void SetValue(object component, object value)
		{
			basePropertyDescriptor.SetValue(component, value);
		}
		#endregion
	}
}
