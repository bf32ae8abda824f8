/*
 * Adapts a Validator to IValidate by passing the URL straight to it; the explicit interface
 * implementation can only be called through IValidate.
 */
using Calbelia.Xml;

namespace Calbelia.Persistence
{	
	public class XmlValidator : IValidate
	{
		private Validator m_validator;
		public XmlValidator(Validator validator)
		{
			m_validator = validator;
		}
		#region IValidate Members

		bool IValidate.Validate(string url)
		{
			return m_validator.Validate(url);
		}

		#endregion
	}
}
