/*
 * Shows BooleanType values in a property grid as the resource texts "IsLocked" and "IsNotLocked"
 * and maps such text back to a value. Two standard values are offered, False then True, in that
 * fixed order.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using Calbelia.Pen.DocumentProperties.Applicative;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    public class BooleanTypeConverter : EnumConverter
    {
        // Variable
        private readonly ArrayList m_values = new ArrayList(new BooleanType[] 
                                                             {
                                                                 BooleanType.False,
                                                                 BooleanType.True
                                                             });

        public BooleanTypeConverter() : base(typeof(BooleanType))
        {
        }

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
                if (val.GetType() == typeof(BooleanType))
                {
                    BooleanType boolean = (BooleanType) val;

                    // Only True maps to "IsLocked"; every other BooleanType value, including an
                    // undefined numeric one, shows as "IsNotLocked".
                    if (boolean == BooleanType.True)
                    {
                        return Resources.Manager.GetString("IsLocked");
                    }

                    return Resources.Manager.GetString("IsNotLocked");
                }

                return base.ConvertTo(context, culture, val, destinationType);
            }
            return base.ConvertTo (context, culture, val, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
        {
            if (val.GetType() == typeof(string))
            {
                string val2 = (string) val;
                // The comparison is exact and case-sensitive against the current "IsLocked" text
                // and gives underlying value 1; any other string, including an empty one or the
                // text from another UI language, gives 0.
                return (BooleanType) ((val2 == Resources.Manager.GetString("IsLocked"))?1:0);
            }
            return base.ConvertFrom (context, culture, val);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // m_values is returned without sorting, so the drop-down lists False before True.
            return new StandardValuesCollection(m_values);
        }
    }
}
