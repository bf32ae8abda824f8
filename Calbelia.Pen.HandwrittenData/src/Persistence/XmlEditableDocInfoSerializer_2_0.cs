/*
 * Reads and writes the editable document information as one EditEmbedTags XML element in the 2.0
 * layout, extending the 1.0 serializer. Read walks the reader node by node from the container's
 * start tag to its end tag and dispatches on each element name to a field reader, assigning the
 * result to the matching property of the info object. Write emits the container, one child per
 * field, and the closing tag. Keywords are handed to a separate serializer that shares the same
 * reader or writer. Both constructors set m_formatProvider to the invariant culture, so values
 * that go through it are written and parsed the same way on every machine.
 */
using System;
using System.Xml;
using System.Globalization;

using Calbelia.Pen.HandwrittenData.Business;
using static Calbelia.Pen.HandwrittenData.Business.Page;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    /// <summary>
    /// Format 2.0 keeps all 1.0 fields and adds Cc, Bcc, keywords, language, orientation, author,
    /// company and comment. It reuses the 1.0 field readers and writers but switches to the
    /// invariant culture.
    /// </summary>
    internal class XmlEditableDocInfoSerializer_2_0 : XmlEditableDocInfoSerializer_1_0
    {
        #region Node definitions

        /// <summary>
        /// This hides the 1.0 XmlTags. Inherited methods still use the 1.0 names, so the names
        /// shared by both must stay identical.
        /// </summary>
        internal class XmlTags
        {
            /// <summary>
            /// The switch in Read compares m_reader.Name against these names in case labels, which
            /// C# only allows for compile-time constants, so each Name must stay a const string.
            /// </summary>
            public class EditableDocInfoNode
            {
                /// <summary>
                /// Read checks on entry that the reader is on a start element with this name, and
                /// its loop stops only when it meets an end element with this name.
                /// </summary>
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

                public class CcNode
                {
                    public const string Name = "Cc";
                }

                public class BccNode
                {
                    public const string Name = "Bcc";
                }

                public class ToDoDueDateNode
                {
                    public const string Name = "ToDoDueDate";
                    /// <summary>
                    /// A standard .NET format specifier; the text it produces depends on the
                    /// culture it is combined with, which this class sets to invariant.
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
                    /// <summary>
                    /// Under the invariant culture "t" is the 24-hour HH:mm pattern, so an
                    /// afternoon time is written as 14:30 rather than 2:30 PM.
                    /// </summary>
                    public const string FORMAT = "t"; // hh:mm
                }

                public class CalendarEndTimeNode
                {
                    public const string Name = "CalendarEndTime";
                    public const string FORMAT = "t"; // hh:mm
                }

                public class IsoLanguageNode
                {
                    public const string Name = "IsoLanguage";
                }

                public class OrientationNode
                {
                    public const string Name = "Orientation";
                }

                public class AuthorNode
                {
                    public const string Name = "Author";
                }

                public class CompanyNode
                {
                    public const string Name = "Company";
                }

                public class CommentNode
                {
                    public const string Name = "Comment";
                }
            }
        }
        #endregion
        #region Construction

        /// <summary>
        /// Passes the reader to the 1.0 constructor, then replaces the culture that later Convert
        /// and parse calls in this instance use.
        /// </summary>
        public XmlEditableDocInfoSerializer_2_0(XmlTextReader reader)
            : base(reader)
        {
            // This runs after the base field initializer, so it replaces fr-CH. All 2.0 numbers,
            // booleans, dates and times use invariant patterns, for example "d" gives MM/dd/yyyy.
            m_formatProvider = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Uses the same invariant culture as the reading constructor, so values formatted with
        /// m_formatProvider are written in the form the reading side parses back.
        /// </summary>
        public XmlEditableDocInfoSerializer_2_0(XmlTextWriter writer)
            : base(writer)
        {
            m_formatProvider = CultureInfo.InvariantCulture;

        }
        #endregion
        #region Xml serialization

        /// <summary>
        /// This repeats the 1.0 loop with the extra 2.0 fields. The same rules apply: any order,
        /// unknown elements skipped, stop at the closing EditEmbedTags.
        /// </summary>
        public override void Read(EditableDocumentInformation info)
        {
            // The caller must have positioned the reader on the EditEmbedTags start element, and
            // the loop moves forward from there.
            Check.Require.IsTrue(m_reader != null);
            Check.Require.AreEqual(XmlTags.EditableDocInfoNode.Name, m_reader.Name);
            Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool doContinue = true;

            // An empty <EditEmbedTags/> has no children and no end tag, so the loop is skipped and
            // every property of info keeps its previous value.
            if (m_reader.IsEmptyElement == false)
            {
                // Each Read advances one node, and properties whose element is absent are left
                // untouched. The loop also ends if the reader runs out of nodes before the closing
                // tag.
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
                            // ReadString returns an empty string for an empty element, so
                            // <Subject/> sets Subject to "" rather than leaving it as it was. The
                            // same holds for the other plain string fields.
                            info.Subject = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.ToNode.Name:
                            info.To = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.CcNode.Name:
                            info.Cc = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.BccNode.Name:
                            info.Bcc = m_reader.ReadString();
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
                            // The start and end time helpers receive the whole info object instead
                            // of returning a value.
                            ReadCalendarStartTime(info);
                            break;
                        case XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name:
                            ReadCalendarEndTime(info);
                            break;
                        // The keywords serializer consumes the whole Keywords subtree from the
                        // shared reader.
                        case "Keywords":
                            // custom serializer for Keywords
                            XmlKeywordsSerializer tagReader = CreateKeywordsReader();
                            // CreateKeywordsReader is virtual, so a later format can substitute
                            // its own keywords parser while keeping this loop.
                            info.Keywords = tagReader.Read();
                            break;
                        case XmlTags.EditableDocInfoNode.IsoLanguageNode.Name:
                            info.IsoLanguage = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.OrientationNode.Name:
                            info.Orientation = ReadOrientationNode();
                            break;
                        case XmlTags.EditableDocInfoNode.AuthorNode.Name:
                            info.Author = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.CompanyNode.Name:
                            info.Company = m_reader.ReadString();
                            break;
                        case XmlTags.EditableDocInfoNode.CommentNode.Name:
                            info.Comment = m_reader.ReadString();
                            break;
                        // The container's name matches both its start and its end tag, so the node
                        // type check is what makes only the closing tag end the loop.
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
        /// Overrides the 1.0 reader with a name-based parse. Text that is not an enum member name
        /// or a number throws inside the try, and the method returns ActivityType.None; an empty
        /// element also gives None without reading.
        /// </summary>
        protected override ActivityType ReadActivityNode()
        {
            try
            {
                // In 2.0 the activity is stored by enum name. Enum.Parse is case-sensitive here,
                // and a numeric string is also accepted.
                return (m_reader.IsEmptyElement == true) ? ActivityType.None : (ActivityType)Enum.Parse(typeof(ActivityType), m_reader.ReadString());
            }
            catch (Exception e)
            {
                // Failures fall back to None without being logged, unlike in 1.0.
                string message = e.Message;
                return ActivityType.None;
            }
        }

        /// <summary>
        /// Parses the degree text as an int using m_formatProvider and maps it to one of four
        /// orientations. An empty element, or any exception such as non-numeric text or a number
        /// outside the int range, gives Angle_0.
        /// </summary>
        protected virtual OrientationType ReadOrientationNode()
        {
            try
            {
                OrientationType ret;

                if (!m_reader.IsEmptyElement)
                {
                    // The angle is reduced modulo 360, so 450 becomes 90. C# keeps the sign of the
                    // dividend, so -90 stays -90 and ends up as Angle_0.
                    int orientation = Convert.ToInt32(m_reader.ReadString(), m_formatProvider) % 360;

                    // Example: "630" gives 630 % 360 = 270, so Angle_270. "-270" stays -270 and
                    // falls to the default.
                    switch (orientation)
                    {
                        case 90:
                            ret = OrientationType.Angle_90;
                            break;
                        case 180:
                            ret = OrientationType.Angle_180;
                            break;
                        case 270:
                            ret = OrientationType.Angle_270;
                            break;
                        // Any angle other than exactly 90, 180 or 270 is read as Angle_0.
                        default:
                            ret = OrientationType.Angle_0;
                            break;
                    }
                }
                else
                {
                    // An empty <Orientation/> is treated as no rotation.
                    ret = OrientationType.Angle_0;
                }

                return ret;
            }
            catch (Exception e)
            {
                string message = e.Message;
                // Every exception yields the same Angle_0 as an unrecognised angle, so no parse
                // error reaches the caller from this element.
                return OrientationType.Angle_0;
            }
        }

        /// <summary>
        /// The keywords parser is built on the same m_reader, so it starts from the reader's
        /// current position on the Keywords element. Overriding this method changes the keywords
        /// format without touching Read.
        /// </summary>
        protected virtual XmlKeywordsSerializer CreateKeywordsReader()
        {
            return new XmlKeywordsSerializer_2_0(m_reader);
        }

        /// <summary>
        /// The elements are written in alphabetical order, not in Read's order. This works because
        /// Read matches by name.
        /// </summary>
        public override void Write(EditableDocumentInformation info)
        {
            // Write does not check info, and each of its properties is passed to a field writer in
            // turn.
            Check.Require.IsTrue(m_writer != null);

            this.m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.Name);
            {
                WriteActivityNode(info.Activity);
                WriteAuthorNode(info.Author);
                WriteBccNode(info.Bcc);
                WriteCalendarDateNode(info.CalendarDate);
                WriteCalendarEndTimeNode(info.CalendarEndTime);
                WriteCalendarStartTimeNode(info.CalendarStartTime);
                WriteCcNode(info.Cc);
                WriteCommentNode(info.Comment);
                WriteCompanyNode(info.Company);
                WriteDoneNode(info.IsDone);
                // The keywords serializer writes through the same m_writer, so its output lands
                // inside this element, between Done and IsoLanguage.
                XmlKeywordsSerializer tagSerializer = CreateKeywordsWriter();
                tagSerializer.Write(info.Keywords);
                WriteIsoLanguageNode(info.IsoLanguage);
                WriteOrientationNode(info.Orientation);
                WriteReminderNode(info.Reminder);
                WriteSubjectNode(info.Subject);
                WriteToNode(info.To);
                WriteToDoDueDateNode(info.ToDoDueDate);
            }
            // Closes EditEmbedTags, which is the end tag Read's loop waits for.
            this.m_writer.WriteEndElement();
        }

        /// <summary>
        /// With a null or empty cc, XmlWriter.WriteString writes no text, which leaves an empty Cc
        /// element. Read then sets Cc to an empty string, not null.
        /// </summary>
        protected virtual void WriteCcNode(string cc)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CcNode.Name);
            m_writer.WriteString(cc);
            m_writer.WriteEndElement();
        }

        protected virtual void WriteBccNode(string bcc)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.BccNode.Name);
            m_writer.WriteString(bcc);
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Convert.ToString writes the enum member name, which ReadActivityNode parses back with
        /// Enum.Parse. A value with no named member is written as its number, which Enum.Parse also
        /// accepts.
        /// </summary>
        protected override void WriteActivityNode(ActivityType activity)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.ActivityNode.Name);
            m_writer.WriteString(Convert.ToString(activity, m_formatProvider));
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// This is the writing counterpart of CreateKeywordsReader, and both create the 2.0
        /// keywords serializer. Overriding one without the other can produce keywords the reading
        /// side does not understand.
        /// </summary>
        protected virtual XmlKeywordsSerializer CreateKeywordsWriter()
        {
            return new XmlKeywordsSerializer_2_0(m_writer);
        }

        /// <summary>
        /// The language is stored as free text; nothing here checks that it is an ISO code.
        /// </summary>
        protected virtual void WriteIsoLanguageNode(string isoLanguage)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.IsoLanguageNode.Name);
            m_writer.WriteString(isoLanguage);
            m_writer.WriteEndElement();
        }

        protected virtual void WriteOrientationNode(OrientationType orientation)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.OrientationNode.Name);

            int angle;

            // Maps the enum to degrees. This is the inverse of ReadOrientationNode's mapping, and
            // unknown values become 0.
            switch (orientation)
            {
                case OrientationType.Angle_90:
                    angle = 90;
                    break;
                case OrientationType.Angle_180:
                    angle = 180;
                    break;
                case OrientationType.Angle_270:
                    angle = 270;
                    break;
                default:
                    angle = 0;
                    break;
            }

            // Since angle is only ever 0, 90, 180 or 270, the text has no sign or separators.
            // Convert.ToInt32 on the reading side therefore parses it back to the same value.
            m_writer.WriteString(Convert.ToString(angle));
            m_writer.WriteEndElement();
        }

        /// <summary>
        /// Author, Company and Comment follow the same pattern as Cc: one element holding the raw
        /// text, which the XmlWriter escapes where needed, for example &amp; becomes &amp;amp;.
        /// </summary>
        protected virtual void WriteAuthorNode(string author)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.AuthorNode.Name);
            m_writer.WriteString(author);
            m_writer.WriteEndElement();
        }

        protected virtual void WriteCompanyNode(string company)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CompanyNode.Name);
            m_writer.WriteString(company);
            m_writer.WriteEndElement();
        }

        protected virtual void WriteCommentNode(string comment)
        {
            m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CommentNode.Name);
            m_writer.WriteString(comment);
            m_writer.WriteEndElement();
        }
        #endregion
    }
}
