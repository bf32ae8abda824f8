using System;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    /// <summary>
    /// Turns a time of day (TimeSpan) into today's date at that time, for a time picker.
    /// </summary>
    public class TimeSpanTypeConverter : TimeSpanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
        {
            if (destinationType == typeof(DateTime) && val is TimeSpan)
            {
                return DateTime.Today.Add((TimeSpan) val);
            }
            return base.ConvertTo(context, culture, val, destinationType);
        }
    }
}
