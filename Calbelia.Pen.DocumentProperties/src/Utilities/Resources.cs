using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using Calbelia.Pen.DocumentProperties.Applicative;
using Calbelia.Resources;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    /// <summary>
    /// Provides the document properties layer with its strings.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// One stack shared by all callers for the life of the process.
        /// </summary>
        private static ResourceStack m_stack;

        /// <summary>
        /// Properties of a document shown in its tooltip, in this order.
        /// </summary>
        private static readonly string[] ToolTipProperties = { "Subject", "Author", "Company", "Keywords", "Comment", "NumberOfPages", "LastModified" };

        static Resources()
        {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
        }

        public static IResourceTable Manager
        {
            get { return m_stack; }
        }

        /// <summary>
        /// One line "label: value" for each tooltip property that has a value, labelled as the
        /// property grid labels it.
        /// </summary>
        public static string GetToolTip(DocumentPropertyBag bag)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(bag);
            StringBuilder toolTip = new StringBuilder();
            foreach (string name in ToolTipProperties)
            {
                PropertyDescriptor property = properties[name];
                object value = property.GetValue(bag);
                string text = (value == null) ? string.Empty : value.ToString();
                if (text.Length > 0)
                {
                    if (toolTip.Length > 0)
                    {
                        toolTip.Append(Environment.NewLine);
                    }
                    toolTip.Append(property.DisplayName).Append(": ").Append(text);
                }
            }
            return toolTip.ToString();
        }
    }
}
