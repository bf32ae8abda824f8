using System;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    /// <summary>
    /// Resource key of the category under which the property grid shows a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class LocalizedCategoryAttribute : Attribute
    {
        private readonly string m_key;

        public LocalizedCategoryAttribute(string key)
        {
            m_key = key;
        }

        public string Key
        {
            get { return m_key; }
        }
    }

    /// <summary>
    /// Resource key of the label that the property grid shows for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class LocalizedPropertyAttribute : Attribute
    {
        private readonly string m_key;

        public LocalizedPropertyAttribute(string key)
        {
            m_key = key;
        }

        public string Key
        {
            get { return m_key; }
        }
    }

    /// <summary>
    /// Resource key of the description that the property grid shows for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class LocalizedDescriptionAttribute : Attribute
    {
        private readonly string m_key;

        public LocalizedDescriptionAttribute(string key)
        {
            m_key = key;
        }

        public string Key
        {
            get { return m_key; }
        }
    }
}
