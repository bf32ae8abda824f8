/*
 * Settings for the rules module, read and replaced as one whole Rule array.
 */
using Calbelia.Pen.Rules;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IRulesSoftwareConfiguration : IModuleSoftwareConfiguration
	{
		#region properties

		Rule[] Rules
		{
			get;
			set;
		}
		#endregion
	}
}
