/*
 * Decides whether a document contains a text, and with what confidence. Typed document or page
 * information and page comments count as certain (1). Handwriting recognition candidates give a
 * fractional score. IsSatisfiedBy stores the score in Confidence, which the Visitor reads right
 * after the call, so the property always reflects the last document checked.
 */
using System;

using System.Text.RegularExpressions;

using Calbelia.Pen.HandwrittenData.Business;
using System.Collections;

namespace Calbelia.Pen.Search.Business
{
    public class ContainingTextCriterion : Criterion
    {
        /// <summary>
        /// A score of 0 means the text was not found at all.
        /// </summary>
        public static readonly float ConfidenceMin = 0.0f;
        public static readonly float ConfidenceMax = 1.0f;

        private string m_text;

        private bool m_isCaseSensitive = false;
        private bool m_matchesExactly = false;

        private float m_confidence = ConfidenceMin;

        public ContainingTextCriterion(string text)
        {
            m_text = text;
        }

        public bool IsCaseSensitive
        {
            get { return m_isCaseSensitive; }
            set { m_isCaseSensitive = value; }
        }

        public bool MatchesExactly
        {
            get { return m_matchesExactly; }
            set { m_matchesExactly = value; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        
        public float Confidence
        {
            get { return m_confidence; }
        }

        #region Criterion Members
        public override bool IsSatisfiedBy(Document doc)
        {
            // The score is reset on every call, so a value from the previous document never
            // carries over.
            m_confidence = ConfidenceMin;
            // If in document info             
            if (TextIsContainedIn(doc.EditableDocumentInformation))
            {
                m_confidence = ConfidenceMax;
            }
            else
            {
                // If in one page             
                foreach(Page page in doc.Pages)
                {
                    // If in page info             
                    if(TextIsContainedIn(page.EditableDocumentInformation))
                    {
                        m_confidence = ConfidenceMax;
                    }
                    else
                    {
                        // If in comments             
                        if(TextIsContainedInComments(page.Comments))
                        {    
                            m_confidence = ConfidenceMax;
                        }
                        else
                        {
                            //In handwriting with highest confidence only
                            float confidence = TextIsContainedInHandwrittenText(page);
                            if(confidence > m_confidence)
                            {
                                m_confidence = confidence;
                            }
                        }
                    }
                
                    // Once full confidence is reached, the remaining pages cannot raise the score.
                    if(Confidence == ConfidenceMax)
                    {
                        //No need to continue -> top confidence reached
                        break;
                    }
                }
            }

            return Confidence != ConfidenceMin;
        }

        private bool TextIsContainedIn(EditableDocumentInformation info)
        {
            RegexOptions options = (this.IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;

            // Fields
            //parsed separately, because Keywords can be searched in a different manner
            Regex regexFields = new Regex(".*" + Regex.Escape(this.Text) + ".*", options);
            // Fields always use containment. The text is escaped, so its characters match
            // literally.
            if(regexFields.IsMatch(info.Author) 
                || regexFields.IsMatch(info.Bcc)
                || regexFields.IsMatch(info.Cc)
                || regexFields.IsMatch(info.Comment)
                || regexFields.IsMatch(info.Company)
                || regexFields.IsMatch(info.Subject)
                || regexFields.IsMatch(info.To)
                )
            {
                // text is contained in one field, so end of research
                return true;
            }

            //Keywords
            Regex regexKeywords = this.MatchesExactly ? new Regex("^" + Regex.Escape(this.Text) + "$", options) :  new Regex(".*" + Regex.Escape(this.Text) + ".*", options);
            // The keyword pattern is anchored only when MatchesExactly is set. Case matters only when
            // IsCaseSensitive is set.
            foreach(string keyword in info.Keywords)
            {
                if(regexKeywords.IsMatch(keyword))
                {
                    // text is contained in one field, so end of research
                    return true;
                }
            }

            return false;
        }

        private bool TextIsContainedInComments(ArrayList comments)
        {
            RegexOptions options = (this.IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;
            
            // Comments always use containment, whatever MatchesExactly says.
            Regex regexComments = new Regex(".*" + Regex.Escape(this.Text) + ".*", options);
            foreach(Comment comment in comments)
            {
                if(regexComments.IsMatch(comment.Text))
                {
                    // text is contained in one field, so end of research
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches the recognized handwriting for the words of Text in order. Each word must match
        /// one candidate of consecutive recognition sub-segments, and the sequence carries across
        /// segments and areas. A completed sequence scores the product of its word scores, and the
        /// best sequence is returned.
        /// </summary>
        private float TextIsContainedInHandwrittenText(Page page)
        {
            RegexOptions options = (this.IsCaseSensitive) ? RegexOptions.None : RegexOptions.IgnoreCase;

            //isolated words
            string[] words = this.Words;
            Regex[] regexHandwritings = new Regex[words.Length];
            
            //One, several or even all words are isolated words
            if(words.Length > 1)
            {
                for(int i = 0; i < words.Length; i++)
                {
                    regexHandwritings[i] = new Regex("^" + Regex.Escape(words[i]) + "$", options);
                }
            }
            else
            {
                //Unique word
                regexHandwritings[0] = this.MatchesExactly ? new Regex("^" + Regex.Escape(this.Text) + "$", options) :  new Regex(".*" + Regex.Escape(this.Text) + ".*", options);
            }

            //Overall confidence
            float overallConfidence = ConfidenceMin;

            // index is the next word expected, and matchingConfidence is the running product for
            // the current sequence.
            int index = 0;
            float matchingConfidence = ConfidenceMin;
            
            // If in one area
            foreach(Area area in page.Areas)
            {
                if(area.Segment != null)
                {
                    // If in one recognition segment
                    foreach(RecognitionSegment segment in area.Segment.SubSegments)
                    {
                        // If in one sub recognition segment
                        foreach(RecognitionSegment subSegment in segment.SubSegments)
                        {
                            bool found = false;
                            // If in one candidate
                            foreach(RecognitionCandidate candidate in subSegment.Candidates)
                            {
                                // Does match
                                if(regexHandwritings[index].IsMatch(candidate.Text))
                                {
                                    //Yes->
                                    if(index == 0)
                                    {
                                        // Each word scores the candidate's confidence times the
                                        // share of the candidate the word covers. For example,
                                        // "pen" found in the candidate "pens" at 0.9 scores 0.9 ×
                                        // 3 / 4 = 0.675. An exact match keeps the full candidate
                                        // confidence.
                                        matchingConfidence = candidate.Confidence * words[index].Length / candidate.Text.Length;
                                    }
                                    else
                                    {
                                        // For example, "red" at 0.8 followed by "pen" at 0.5 gives
                                        // 0.4 for the phrase "red pen".
                                        matchingConfidence *= candidate.Confidence * words[index].Length / candidate.Text.Length;
                                    }

                                    index++;
                                    // A full sequence is compared with the best found so far, and
                                    // matching restarts with the first word.
                                    if(index == words.Length)
                                    {
                                        // reach the end of the text with word index equal to words.Length
                                        // the entire text (containing composed words) matches
                                        if(matchingConfidence > overallConfidence)
                                        {
                                            overallConfidence = matchingConfidence;
                                        }

                                        //reinit word index
                                        matchingConfidence = ConfidenceMin;
                                        index = 0;
                                    }
                                    found = true;
                                    break;
                                }
                            }
                            
                            // if not found in all candidates of a word, then overall confidence is simply 0
                            if(!found)
                            {
                                matchingConfidence = ConfidenceMin;
                                index = 0;
                            }
                        }
                    }
                }
            }

            return overallConfidence;
        }

        private string[] Words
        {
            get
            {
                // Splitting on single spaces leaves empty entries for repeated or edge spaces, and
                // these are removed. For example, "  red  pen " becomes ["red", "pen"].
                ArrayList words = new ArrayList(this.Text.Split(new char[]{' '}));
                while(words.Contains(string.Empty))
                {
                    words.Remove(string.Empty);
                }
                
                return (string[])words.ToArray(typeof(string));
            }
        }

        #endregion
    }
}
