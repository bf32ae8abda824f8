/*
 * Shows DateTime properties as general date-time text and parses such text back. DateTime.MinValue
 * and MaxValue mean no date: ConvertTo shows them as an empty string, and ConvertFrom returns
 * MinValue for text it cannot parse, so an emptied field round-trips to MinValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
	public class DateTimeTypeConverter : TypeConverter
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

                    // Format "G" is short date plus long time, formatted with the current culture
                    // because no provider is passed.
                    return ((DateTime)val).ToString("G");
                }
                else
                {
                    DateTime dtTemp;
                    if (val.GetType() == typeof(string))
                    {
                        // A string goes through ConvertFrom only as a check: text that fails to
                        // parse becomes MinValue and is shown as empty, while text that parses is
                        // returned exactly as typed.
                        dtTemp = (DateTime)ConvertFrom(context, culture, val);

                        if (dtTemp == DateTime.MinValue || dtTemp == DateTime.MaxValue)
                        {
                            return string.Empty;
                        }

                        return val;
                    }
                }

                return base.ConvertTo(context, culture, val, destinationType);
            }
            return base.ConvertTo (context, culture, val, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
        {
            if (val.GetType() == typeof(string))
            {
				DateTime dt;
                try
                {
                    // ParseExact demands the full "G" layout of culture, or of the current culture
                    // when culture is null, so a date typed without a time fails.
                    dt = DateTime.ParseExact((string)val, "G", culture);
                }
                catch
                {
                    // Any parse failure, including empty text, ends here as MinValue.
                    dt = DateTime.MinValue;
                }

                return dt;
            }
            return base.ConvertFrom (context, culture, val);
        }
    }
}
