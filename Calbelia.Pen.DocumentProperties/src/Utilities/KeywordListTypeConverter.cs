/*
 * Shows a CaseInsensitiveStringSet of keywords as one line of text in a property grid, and uses
 * the "NoKeywords" resource text when the set is empty.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Calbelia.Collections;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    public class KeywordListTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(CaseInsensitiveStringSet))
            {
                return true;
            }
            return base.CanConvertFrom (context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object val, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // val must be a non-null CaseInsensitiveStringSet; the cast throws for any other
                // type, and Count throws for null.
                if (((CaseInsensitiveStringSet) val).Count > 0)
                {
                    // The text is whatever the set's own ToString produces.
                    return ((CaseInsensitiveStringSet) val).ToString();
                }

                return Resources.Manager.GetString("NoKeywords");
            }
            return base.ConvertTo (context, culture, val, destinationType);
        }
    }
}
