/*
 * Reads and writes an EditableDocumentInformation as one XML element named EditEmbedTags, with one
 * child element per field. Write always emits all nine children in a fixed order. Read walks the
 * children in any order until it reaches the closing root tag, and hands each one by name to a
 * per-field reader. Each reader turns an empty element or unparsable text into a default value,
 * and the date and time defaults are the same sentinels that make the writers emit empty elements,
 * so "no value" survives a round trip. All numbers, booleans, dates and times are formatted
 * through one fixed culture, and every per-field method is protected virtual, so a subclass can
 * override a single field.
 */
using System;
using System.Xml;
using System.Globalization;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    /// <summary>
    /// Field by field read/write.
    /// </summary>
    internal class XmlEditableDocInfoSerializer_1_0 : XmlEditableDocInfoSerializer
    {
        #region Node definitions

        /// <summary>
        /// Element names and format specifiers used by both Read and Write: each nested class names
        /// one child of the EditEmbedTags root, and each FORMAT is a standard .NET date/time
        /// specifier whose concrete pattern comes from m_formatProvider.
        /// </summary>
        internal class XmlTags
        {
            public class EditableDocInfoNode
            {
                public const string Name = "EditEmbedTags";

                public class ActivityNode
                {
                    public const string Name = "Activity";
                }

                public class DoneNode
                {
                    public const string Name = "Done";
                }

                public class SubjectNode
                {
                    public const string Name = "Subject";
                }

                public class ReminderNode
                {
                    public const string Name = "Reminder";
                }

                public class ToNode
                {
                    public const string Name = "To";
                }

                public class ToDoDueDateNode
                {
                    public const string Name = "ToDoDueDate";
                    /// <summary>
                    /// Short date specifier, used by both ParseExact and ToString with the same
                    /// culture, so a written date parses back to the same day.
                    /// </summary>
                    public const string FORMAT = "d";
                }

                public class CalendarDateNode
                {
                    public const string Name = "CalendarDate";
                    public const string FORMAT = "d";
                }

                public class CalendarStartTimeNode
                {
                    public const string Name = "CalendarStartTime";
                    public const string FORMAT = "t"; // hh:mm
                }

                public class CalendarEndTimeNode
                {
                    public const string Name = "CalendarEndTime";
                    public const string FORMAT = "t"; // hh:mm
                }
            }
        }
        #endregion
        #region Construction

        /// <summary>
        /// Fixed culture with user overrides turned off, so the text does not depend on the
        /// machine's regional settings; every read and write helper passes it to the conversion
        /// calls.
        /// </summary>
        protected IFormatProvider m_formatProvider = new System.Globalization.CultureInfo("fr-CH", false);

        /// <summary>
        /// Reader-side constructor: only Read can be used on such an instance, because Read
        /// requires m_reader to be set.
        /// </summary>
        public XmlEditableDocInfoSerializer_1_0(XmlTextReader reader)
            : base(reader)
        {
        }

        /// <summary>
        /// Writer-side constructor: only Write can be used on such an instance, because Write
        /// requires m_writer to be set.
        /// </summary>
        public XmlEditableDocInfoSerializer_1_0(XmlTextWriter writer)
            : base(writer)
        {
        }
        #endregion
        #region Traces
        protected static LogTrace m_t = null;

        /// <summary>
        /// Logger shared by all instances, created at Warning level on first access and reused
        /// afterwards; the read helpers report parse failures through it.
        /// </summary>
        protected static LogTrace t
        {
            get
            {
                return (m_t == null) ? m_t = new LogTrace(
                    System.Diagnostics.TraceLevel.Warning) : m_t;
            }
        }
        #endregion
        #region Xml serialization

        /// <summary>
        /// The precondition is that the reader sits on the EditEmbedTags start element. Fields are
        /// assigned as their elements are met, and elements with other names are skipped. A field
        /// with no element keeps whatever value info already had.
        /// </summary>
        public override void Read(EditableDocumentInformation info)
        {
            Check.Require.IsTrue(m_reader != null);
            Check.Require.AreEqual(XmlTags.EditableDocInfoNode.Name, m_reader.Name);
            Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool doContinue = true;

            // An empty root such as <EditEmbedTags/> has no children and no end tag, so looping
            // here would consume content after it; in that case info is left untouched.
            if (m_reader.IsEmptyElement == false)
            {
                while (doContinue && m_reader.Read())
                {
                    switch (m_reader.Name)
                    {
                        case XmlTags.EditableDocInfoNode.ActivityNode.Name:
                            info.Activity = ReadActivityNode();
                            break;
                        case XmlTags.EditableDocInfoNode.DoneNode.Name:
                            info.IsDone = ReadDoneNode();
                            break;
                        case XmlTags.EditableDocInfoNode.SubjectNode.Name:
                            info.Subject = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.ToNode.Name:
                            info.To = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.ReminderNode.Name:
                            info.Reminder = ReadReminderNode();
                            break;
                        case XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name:
                            info.ToDoDueDate = ReadToDoDueDate();
                            break;
                        case XmlTags.EditableDocInfoNode.CalendarDateNode.Name:
                            info.CalendarDate = ReadCalendarDate();
                            break;
                        case XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name:
                            ReadCalendarStartTime(info);
                            break;
                        case XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name:
                            ReadCalendarEndTime(info);
                            break;
                        // The loop stops only at the root's end tag; otherwise it runs until the
                        // reader has no more nodes.
                        case XmlTags.EditableDocInfoNode.Name:
                            if (m_reader.NodeType == XmlNodeType.EndElement)
                            {
                                doContinue = false;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Expects the unsigned number written by WriteActivityNode. An empty element yields 0,
        /// while non-numeric or out-of-range text (for example "-1", which overflows UInt32) is
        /// logged and yields ActivityType.None.
        /// </summary>
        protected virtual ActivityType ReadActivityNode()
        {
            try
            {
                return (ActivityType)((m_reader.IsEmptyElement == true) ? 0u : Convert.ToUInt32(m_reader.ReadString(), m_formatProvider));
            }
            catch (Exception e)
            {
                t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.ActivityNode.Name, e.Message);
                return ActivityType.None;
            }
        }

        /// <summary>
        /// Accepts the "True"/"False" text written by WriteDoneNode. An empty element gives false,
        /// and unparsable text is logged and also gives false.
        /// </summary>
        protected virtual bool ReadDoneNode()
        {
            try
            {
                bool bValue = false;

                if (m_reader.IsEmptyElement == false)
                {
                    bValue = Convert.ToBoolean(m_reader.ReadString(), m_formatProvider);
                }

                return bValue;
            }
            catch (Exception e)
            {
                t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.DoneNode.Name, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Same rules as ReadDoneNode, applied to the Reminder element.
        /// </summary>
        protected virtual bool ReadReminderNode()
        {
            try
            {
                bool bValue = false;

                if (m_reader.IsEmptyElement == false)
                {
                    bValue = Convert.ToBoolean(m_reader.ReadString(), m_formatProvider);
                }

                return bValue;
            }
            catch (Exception e)
            {
                t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.ReminderNode.Name, e.Message);
                return false;
            }
        }

        /// <summary>
        /// An empty element or unparsable text maps to DateTime.MinValue, which is the value
        /// WriteToDoDueDateNode turns back into an empty element. ParseExact with "d" requires
        /// exactly the fixed culture's short date pattern.
        /// </summary>
        protected virtual DateTime ReadToDoDueDate()
        {
            try
            {
                return (m_reader.IsEmptyElement == true) ? DateTime.MinValue : DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.ToDoDueDateNode.FORMAT, m_formatProvider);
            }
            catch (Exception e)
            {
                t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name, e.Message);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Same mapping as ReadToDoDueDate, applied to the CalendarDate element.
        /// </summary>
        protected virtual DateTime ReadCalendarDate()
        {
            try
            {
                return (m_reader.IsEmptyElement == true) ? DateTime.MinValue : DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.CalendarDateNode.FORMAT, m_formatProvider);
            }
            catch (Exception e)
            {
                t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.CalendarDateNode.Name, e.Message);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Parses the text as a DateTime and keeps only its hour and minute as a TimeSpan, so
        /// parsing a value of 14 hours 5 minutes stores 14:05:00. An empty element or bad text
        /// stores TimeSpan.MinValue, the "no time" value that WriteCalendarStartTimeNode writes
        /// back as an empty element. Unlike the date readers, this method assigns to info itself.
        /// </summary>
        protected virtual void ReadCalendarStartTime(EditableDocumentInformation info)
        {
            if (m_reader.IsEmptyElement == false)
            {
                try
                {
                    DateTime dt = DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.CalendarStartTimeNode.FORMAT, m_formatProvider);

                    info.CalendarStartTime = new TimeSpan(dt.Hour, dt.Minute, 0);
                }
                catch (Exception e)
                {
                    t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name, e.Message);
                    info.CalendarStartTime = TimeSpan.MinValue;
                }
            }
            else
            {
                info.CalendarStartTime = TimeSpan.MinValue;
            }
        }

        /// <summary>
        /// Mirror of ReadCalendarStartTime for the CalendarEndTime element, with the same
        /// TimeSpan.MinValue fallback.
        /// </summary>
        protected virtual void ReadCalendarEndTime(EditableDocumentInformation info)
        {
            if (m_reader.IsEmptyElement == false)
            {
                try
                {
                    DateTime dt = DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.CalendarEndTimeNode.FORMAT, m_formatProvider);

                    info.CalendarEndTime = new TimeSpan(dt.Hour, dt.Minute, 0);
                }
                catch (Exception e)
                {
                    t.Error("Failed to read '{0}' node: {1}", XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name, e.Message);
                    info.CalendarEndTime = TimeSpan.MinValue;
                }
            }
            else
            {
                info.CalendarEndTime = TimeSpan.MinValue;
            }
        }

        /// <summary>
        /// Emits the root and all nine children in a fixed order, including fields at their
        /// sentinel values, which come out as empty elements. Read does not depend on this order.
        /// </summary>
        public override void Write(EditableDocumentInformation info)
        {
            Check.Require.IsTrue(m_writer != null);

            this.m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.Name);
            {
                WriteActivityNode(info.Activity);
                WriteDoneNode(info.IsDone);
                WriteSubjectNode(info.Subject);
                WriteToNode(info.To);
                WriteReminderNode(info.Reminder);
                WriteToDoDueDateNode(info.ToDoDueDate);
                WriteCalendarDateNode(info.CalendarDate);
                WriteCalendarStartTimeNode(info.CalendarStartTime);
                WriteCalendarEndTimeNode(info.CalendarEndTime);
            }
            this.m_writer.WriteEndElement();
        }

        /// <summary>
        /// Written as the enum's unsigned numeric value; for example, a member whose value is 3
        /// becomes "3", which ReadActivityNode converts back with Convert.ToUInt32.
        /// </summary>
        protected virtual void WriteActivityNode(ActivityType activity)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.ActivityNode.Name);
            m_writer.WriteString(Convert.ToUInt32(activity, m_formatProvider).ToString(m_formatProvider));
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Convert.ToString on a bool gives "True" or "False", the form that ReadDoneNode parses.
        /// </summary>
        protected virtual void WriteDoneNode(bool isDone)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.DoneNode.Name);
            m_writer.WriteString(Convert.ToString(isDone, m_formatProvider));
            m_writer.WriteEndElement();
        }

        protected virtual void WriteSubjectNode(string subject)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.SubjectNode.Name);
            m_writer.WriteString(subject);
            m_writer.WriteEndElement();
        }

        protected virtual void WriteToNode(string to)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.ToNode.Name);
            m_writer.WriteString(to);
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Same text form as WriteDoneNode, read back by ReadReminderNode.
        /// </summary>
        protected virtual void WriteReminderNode(bool reminder)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.ReminderNode.Name);
            m_writer.WriteString(Convert.ToString(reminder, m_formatProvider));
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// DateTime.MinValue means no due date and produces an element with no text, which
        /// ReadToDoDueDate maps back to MinValue. The "d" format writes only the date, so any time
        /// of day is dropped.
        /// </summary>
        protected virtual void WriteToDoDueDateNode(DateTime toDoDueDate)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name);
            if (toDoDueDate != DateTime.MinValue)
            {
                m_writer.WriteString(toDoDueDate.ToString(XmlTags.EditableDocInfoNode.ToDoDueDateNode.FORMAT, m_formatProvider));
            }
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Same sentinel rule as WriteToDoDueDateNode, applied to the calendar date.
        /// </summary>
        protected virtual void WriteCalendarDateNode(DateTime date)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CalendarDateNode.Name);
            if (date != DateTime.MinValue)
            {
                m_writer.WriteString(date.ToString(XmlTags.EditableDocInfoNode.CalendarDateNode.FORMAT, m_formatProvider));
            }
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// TimeSpan.MinValue means no start time and produces an empty element. Otherwise only
        /// Hours and Minutes are kept and placed on 1 January of year 1 so the short-time format
        /// can be applied: 1 day 14h05m30s is written as 14:05. Any other negative value gives
        /// negative Hours, which the DateTime constructor rejects with an exception.
        /// </summary>
        protected virtual void WriteCalendarStartTimeNode(TimeSpan startTime)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name);
            if (startTime != TimeSpan.MinValue)
            {
                DateTime dtStart = new DateTime(1, 1, 1, startTime.Hours, startTime.Minutes, 0);

                m_writer.WriteString(dtStart.ToString(XmlTags.EditableDocInfoNode.CalendarStartTimeNode.FORMAT, m_formatProvider));
            }
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Mirror of WriteCalendarStartTimeNode for the end time, with the same sentinel and the
        /// same hour-and-minute truncation.
        /// </summary>
        protected virtual void WriteCalendarEndTimeNode(TimeSpan endTime)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name);
            if (endTime != TimeSpan.MinValue)
            {
                DateTime dtEnd = new DateTime(1, 1, 1, endTime.Hours, endTime.Minutes, 0);

                m_writer.WriteString(dtEnd.ToString(XmlTags.EditableDocInfoNode.CalendarEndTimeNode.FORMAT, m_formatProvider));
            }
            m_writer.WriteEndElement();
        }
        #endregion
    }
}
