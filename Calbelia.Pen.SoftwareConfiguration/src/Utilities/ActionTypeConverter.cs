/*
 * Converts ActionType values to and from localized text for property grids and offers a sorted
 * list of standard values. The constructor loads the plugins if needed and fills the list of
 * offered actions from the export types the plugins report, then appends three fixed entries.
 * ConvertTo localizes only listed actions, and GetStandardValues orders them by their localized
 * text.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Globalization;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;

namespace Calbelia.Pen.SoftwareConfiguration.Utilities
{
    /// <summary>
    /// A Custom typeConverter for the Enum ActionType
    /// </summary>
    public class ActionTypeConverter : EnumConverter
    {
        /// <summary>
        /// Pairs an action with its localized text so that sorting orders actions as the user sees
        /// them.
        /// </summary>
        private class LocalizedAction : IComparable
        {
            public ActionType Value;
            public string Localized;
            public LocalizedAction(ActionType val, string localized)
            {
                Value = val;
                Localized = localized;
            }
            public int CompareTo(object obj)
            {
                LocalizedAction act = (LocalizedAction)obj;
                // String.CompareTo is culture-sensitive, so the order follows the current culture.
                return Localized.CompareTo(act.Localized);
            }
        }

        /// <summary>
        /// Actions offered by this converter, in the order the plugins are enumerated.
        /// </summary>
        private readonly ArrayList Actions;

        public ActionTypeConverter()
            : base(typeof(ActionType))
        {
            Actions = new ArrayList();
            PluginFactory factory = new PluginFactory(null);
            // Plugins are loaded only when not already loaded, so building several converters does
            // not reload them.
            if (!factory.IsPluginsLoaded())
            {
                factory.LoadAllPlugins();
            }
            // Several plugins may report the same email, to-do or calendar type; these flags add
            // each of those actions only once. For example, two email plugins still give a single
            // OpenAsANewEmail.
            bool emailFlag = false, toDoFlag = false, calendarFlag = false;
            foreach (PluginItem pit in factory.GetActionsTypes())
            {
                if (pit.PluginActionType == IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL && !emailFlag)
                {
                    Actions.Add(ActionType.OpenAsANewEmail);
                    emailFlag = true;
                }
                if (pit.PluginActionType == IO_ACTIONTYPE.IO_EXPORT_AS_TODO && !toDoFlag)
                {
                    Actions.Add(ActionType.OpenAsANewToDoEntry);
                    toDoFlag = true;
                }
                if (pit.PluginActionType == IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR && !calendarFlag)
                {
                    Actions.Add(ActionType.OpenAsANewCalendarEntry);
                    calendarFlag = true;
                }
                if (pit.PluginActionType == IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT)
                {
                    // Document plugins are told apart by ActionID; an ID matching none of these
                    // branches adds nothing.
                    if (pit.ActionID == 80)
                    {
                        Actions.Add(ActionType.OpenAsANewWordDocument);
                        Actions.Add(ActionType.SaveContentAsWordDocument);
                    }
                    else if (pit.ActionID == 144)
                    {
                        Actions.Add(ActionType.ConvertToText);
                    }
                }
                // Note plugins are likewise selected by ActionID, each ID adding one action.
                if (pit.PluginActionType == IO_ACTIONTYPE.IO_EXPORT_AS_NOTE)
                {
                    if (pit.ActionID == 64)
                        Actions.Add(ActionType.OpenAsANewPostItNote);
                    else if (pit.ActionID == 112)
                        Actions.Add(ActionType.OpenAsANewOneNoteDocument);
                    else if (pit.ActionID == 96)
                        Actions.Add(ActionType.OpenAsANewJournalDocument);
                }
            }
            // These three are appended after all plugin actions, whether or not any plugins were
            // found.
            Actions.Add(ActionType.SaveContentAsAImage);
            Actions.Add(ActionType.SaveContentAsAIoDocument);
            Actions.Add(ActionType.NoAction);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted so that text typed or picked in a grid can be parsed by
            // ConvertFrom.
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                ActionType retVal = (ActionType)val;
                // Only actions in the list get localized text; any other value falls back to the
                // EnumConverter's plain enum name.
                if (Actions.Contains(retVal))
                    return Resources.GetString(retVal);
                return base.ConvertTo(context, culture, val, destinationType);
            }
            return base.ConvertTo(context, culture, val, destinationType);
        }

        /// <summary>
        /// Override ConvertFrom method.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
        {
            if (val.GetType() == typeof(string))
            {
                // The string is mapped back through Resources.GetAction, so it must be text that
                // Resources produces.
                ActionType retVal = Resources.GetAction((string)val);
                return retVal;
            }
            return base.ConvertFrom(context, culture, val);
        }

        /// <summary>
        /// Override GetStandardValues method.
        /// </summary>
        /// <returns>The standard values.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Each action is paired with its localized text and the pairs are sorted by that text.
            // For example, actions whose texts are "Zeta" and "Alpha" come back with the "Alpha"
            // action first.
            ArrayList localized = new ArrayList(Actions.Count);
            foreach (ActionType x in Actions)
                localized.Add(new LocalizedAction(x, Resources.GetString(x)));
            localized.Sort();
            // The array is sized to the full action count, and its order is the one produced by
            // the sort.
            ActionType[] sortedStrings = new ActionType[Actions.Count];
            for (int i = 0; i < localized.Count; i++)
                sortedStrings[i] = ((LocalizedAction)localized[i]).Value;
            return new StandardValuesCollection(sortedStrings);
        }
    }
}
