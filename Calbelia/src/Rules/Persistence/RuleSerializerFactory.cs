/*
 * Supplies the XML rule serializer as the Serializer for rules.
 */
namespace Calbelia.Rules.Persistence
{
	using Calbelia.Scripting.Persistence;

	public class RuleSerializerFactory
	{
		public static Serializer Create()
		{
			return new RuleXmlSerializer();
		}
	}
}
