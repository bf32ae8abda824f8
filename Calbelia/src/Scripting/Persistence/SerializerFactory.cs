namespace Calbelia.Scripting.Persistence
{
	/// <summary>
	/// Utility class to create a serializer.
	/// </summary>
	public class SerializerFactory
	{
		/// <summary>
		/// Create a new serializer.
		/// </summary>
		/// <returns>Serializer to use.</returns>
		static public Serializer Create()
		{
			// All callers get the XML serializer.
			return new XmlSerializer();
		}
	}
}
