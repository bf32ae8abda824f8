/*
 * Matches documents whose recorded ISO language equals the one converted from the chosen language
 * type. The comparison is an exact, case-sensitive string equality.
 */
using System;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.Search.Business
{
    public class LanguageCriterion : Criterion
    {
        private string m_isoLanguage;

        #region Construction
        public LanguageCriterion(LanguageType language)
        {
            // The conversion is done once here, so each check is only a string comparison.
            m_isoLanguage = Calbelia.Pen.HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToIso(language);
        }
        #endregion

        #region Criterion Members
        public override bool IsSatisfiedBy(Document doc)
        {
            return (m_isoLanguage == doc.EditableDocumentInformation.IsoLanguage);
        }
        #endregion
    }
}
