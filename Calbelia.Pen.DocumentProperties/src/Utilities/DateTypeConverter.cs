/*
 * Shows DateTime properties as short dates and parses short-date text back, with DateTime.MinValue
 * and MaxValue shown as an empty string. Text that does not match the short date pattern of the
 * given culture comes back as MinValue, so clearing the field stores MinValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
	public class DateTypeConverter : TypeConverter
	{
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom (context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object val, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (val.GetType() == typeof(DateTime))
                {
                    DateTime dateTime = (DateTime) val;

                    if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
                    {
                        return string.Empty;
                    }

                    // ToShortDateString uses the current culture, and any time of day is dropped
                    // from the display.
                    return ((DateTime)val).ToShortDateString();
                }

                return base.ConvertTo(context, culture, val, destinationType);
            }
            return base.ConvertTo (context, culture, val, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
        {
            if (val.GetType() == typeof(string))
            {
                // culture must not be null here, because its format is read before the try block.
                DateTimeFormatInfo provider = culture.DateTimeFormat;
                string sdp = provider.ShortDatePattern;
				DateTime dt;
                try
                {
                    // The text must match the pattern exactly; with a pattern of M/d/yyyy, text
                    // that has a time appended fails, and a parsed value is always at midnight.
                    dt = DateTime.ParseExact((string)val, sdp, culture);
                }
                catch
                {
                    dt = DateTime.MinValue;
                }

                return dt;
            }
            return base.ConvertFrom (context, culture, val);
        }
    }
}
