/*
 * Shows ActivityType values in a property grid as resource text and turns such text back into
 * values. ConvertTo and ConvertFrom go through Resources.GetString and Resources.GetActivity.
 * GetStandardValues offers the eight values held in Activities, ordered by their text rather than
 * by enum order. LocalizedActivity pairs each value with its text so that ArrayList.Sort can order
 * them.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;

namespace Calbelia.Pen.DocumentProperties.Utilities
{
    public class ActivityTypeConverter : EnumConverter
    {
        // Variable
        private readonly ArrayList Activities = new ArrayList(new ActivityType[] 
																 {
																	 ActivityType.None,
                                                                     ActivityType.EMail,
                                                                     ActivityType.Note,
                                                                     ActivityType.ToDo,
                                                                     ActivityType.Calendar,
                                                                     ActivityType.PostIt,
                                                                     ActivityType.Custom,
                                                                     ActivityType.Drawing
																 });

        public ActivityTypeConverter() : base(typeof(ActivityType))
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
                // The cast requires val to be a boxed ActivityType; any other type throws
                // InvalidCastException before the base converter is reached.
                ActivityType activity = (ActivityType) val;

                if (Activities.Contains(activity))
                {
					return Calbelia.Pen.HandwrittenData.Utilities.Resources.GetString(activity);
                }

                return base.ConvertTo(context, culture, val, destinationType);
            }
            return base.ConvertTo (context, culture, val, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
        {
            if (val.GetType() == typeof(string))
            {
                // Whatever GetActivity returns for the text is passed on as it is; strings never
                // fall back to the base enum parsing.
                ActivityType activity = Calbelia.Pen.HandwrittenData.Utilities.Resources.GetActivity((string)val);
                return activity;
            }
            return base.ConvertFrom (context, culture, val);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList localizedActivities = new ArrayList(Activities.Count);

            foreach(ActivityType activity in Activities)
            {
                localizedActivities.Add(new LocalizedActivity(activity, Calbelia.Pen.HandwrittenData.Utilities.Resources.GetString(activity)));
            }

            // Sort uses LocalizedActivity.CompareTo, so the list follows the display text: if None
            // showed as "b" and Note as "a", Note would come first.
            localizedActivities.Sort();

            // Sized from Activities.Count, which equals localizedActivities.Count because each
            // value adds exactly one entry, so the copy loop fills every slot.
            ActivityType[] availableActivities = new ActivityType[Activities.Count];
            for(int i = 0; i < localizedActivities.Count; i++)
            {
                availableActivities[i] = ((LocalizedActivity) localizedActivities[i]).Value;
            }

            return new StandardValuesCollection(availableActivities);
        }

        private class LocalizedActivity : IComparable
        {
            public ActivityType Value;
            public string       Localized;

            public LocalizedActivity(ActivityType val, string localized)
            {
                Value = val;
                Localized = localized;
            }

            public int CompareTo(object obj)
            {
                LocalizedActivity localized = (LocalizedActivity) obj;

                // string.CompareTo compares with the current culture, so the order of the standard
                // values can change with the UI language; obj must be another LocalizedActivity or
                // the cast throws.
                return Localized.CompareTo(localized.Localized);
            }
        }

    }
}
