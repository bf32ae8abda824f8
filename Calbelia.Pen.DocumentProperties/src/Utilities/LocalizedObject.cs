/*
 * Implements ICustomTypeDescriptor so a property grid shows the subclass's properties with text
 * from the resources. Each query except GetProperties is passed to TypeDescriptor unchanged.
 * GetProperties wraps every reflected property in LocalizedPropertyDescriptor, which looks up
 * category, label and description by attribute key and forwards every value operation to the
 * wrapped descriptor.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    /// <summary>
    /// Describes its properties to the property grid with the resource strings named by their
    /// LocalizedCategory, LocalizedProperty and LocalizedDescription keys.
    /// </summary>
    public class LocalizedObject : ICustomTypeDescriptor
    {
        public AttributeCollection GetAttributes()
        {
            // The true argument asks TypeDescriptor for plain reflected metadata, ignoring this
            // class's own descriptor; without it each call would come back here and recurse.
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

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Null applies no attribute filter, so every property is returned.
            return GetProperties(null);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this, attributes, true);
            // One wrapper per reflected property, in the same order.
            PropertyDescriptor[] localized = new PropertyDescriptor[properties.Count];
            for (int i = 0; i < properties.Count; i++)
            {
                localized[i] = new LocalizedPropertyDescriptor(properties[i]);
            }
            return new PropertyDescriptorCollection(localized);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The object owns all of its properties, so the grid reads and writes values on this
            // instance.
            return this;
        }

        /// <summary>
        /// The base descriptor with its category, name and description read from the resources;
        /// a property without a key, or a key without a string, keeps the base text.
        /// </summary>
        private class LocalizedPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor m_base;

            /// <summary>
            /// The base constructor copies the name and attributes, so Attributes below holds the
            /// property's Localized* attributes.
            /// </summary>
            public LocalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
                : base(basePropertyDescriptor)
            {
                m_base = basePropertyDescriptor;
            }

            private string Localize(string key, string defaultText)
            {
                // A null key skips the lookup, and a null result falls back to defaultText. For
                // example, a property with LocalizedProperty("Title") shows the string stored
                // under Title, or its base display name when the lookup returns null.
                string text = (key == null) ? null : Resources.Manager.GetString(key);
                return (text == null) ? defaultText : text;
            }

            public override string Category
            {
                get
                {
                    // Attributes gives null when the property has no such attribute, which passes
                    // a null key to Localize and keeps the base category.
                    LocalizedCategoryAttribute attr = (LocalizedCategoryAttribute) Attributes[typeof(LocalizedCategoryAttribute)];
                    return Localize(attr == null ? null : attr.Key, m_base.Category);
                }
            }

            public override string DisplayName
            {
                get
                {
                    LocalizedPropertyAttribute attr = (LocalizedPropertyAttribute) Attributes[typeof(LocalizedPropertyAttribute)];
                    return Localize(attr == null ? null : attr.Key, m_base.DisplayName);
                }
            }

            public override string Description
            {
                get
                {
                    LocalizedDescriptionAttribute attr = (LocalizedDescriptionAttribute) Attributes[typeof(LocalizedDescriptionAttribute)];
                    return Localize(attr == null ? null : attr.Key, m_base.Description);
                }
            }

            /// <summary>
            /// The type and value members forward to the wrapped descriptor unchanged, so only the
            /// displayed text differs from plain reflection.
            /// </summary>
            public override Type ComponentType
            {
                get { return m_base.ComponentType; }
            }

            public override bool IsReadOnly
            {
                get { return m_base.IsReadOnly; }
            }

            public override Type PropertyType
            {
                get { return m_base.PropertyType; }
            }

            public override bool CanResetValue(object component)
            {
                return m_base.CanResetValue(component);
            }

            /// <summary>
            /// Reads and writes go through the wrapped descriptor, so the grid edits the real
            /// property on the component it passes in.
            /// </summary>
            public override object GetValue(object component)
            {
                return m_base.GetValue(component);
            }

            public override void ResetValue(object component)
            {
                m_base.ResetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                m_base.SetValue(component, value);
            }

            public override bool ShouldSerializeValue(object component)
            {
                // Forwarded as well, so the descriptor's default-value handling is unchanged by
                // the wrapper.
                return m_base.ShouldSerializeValue(component);
            }
        }
    }
}
