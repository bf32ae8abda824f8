/*
 * Gives property-grid objects localized property names by acting as their own type descriptor.
 * GetProperties wraps every reflected property in a GlobalizedPropertyDescriptor, and the other
 * members return the default reflected answers.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Pen.SoftwareConfiguration.Utilities
{
	/// <summary>
	/// Base of the objects shown in a property grid with localized names and descriptions: each
	/// property is handed out wrapped in a GlobalizedPropertyDescriptor.
	/// </summary>
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		#region ICustomTypeDescriptor
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// Passing true skips custom type descriptors, so this call reads the reflected
			// properties instead of calling back into this method.
			PropertyDescriptorCollection baseProperties = TypeDescriptor.GetProperties(this, attributes, true);
			// Starting from null gives an empty collection that is filled in the order reflection
			// returns the properties.
			PropertyDescriptorCollection globalizedProperties = new PropertyDescriptorCollection(null);
			foreach (PropertyDescriptor property in baseProperties)
			{
				globalizedProperties.Add(new GlobalizedPropertyDescriptor(property));
			}
			return globalizedProperties;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			// An empty attribute array applies no filter, so every property is wrapped.
			return GetProperties(new Attribute[0]);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Every descriptor gets or sets its value on this object.
			return this;
		}
		#endregion
	}
}
