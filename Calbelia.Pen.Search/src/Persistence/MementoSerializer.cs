/*
 * Persists a Memento as XML under the user's local application data folder and reads it back. Load
 * falls back to a new Memento when the file is absent or fails to deserialize, and Save ignores
 * any exception.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Calbelia.Pen.Search.Presentation;

namespace Calbelia.Pen.Search.Persistence
{
	public class MementoSerializer
	{
		private XmlSerializer m_serializer = new XmlSerializer(typeof(Memento));
		public MementoSerializer()
		{
		}

		public void Save(Memento memento)
		{
			try
			{
				StreamWriter writer = new StreamWriter(LongFileName);
				m_serializer.Serialize(writer, memento);
				writer.Close();
			}
			catch {}
		}

		public Memento Load()
		{
			Memento memento;
			if ( File.Exists(LongFileName) )
			{
				try
				{
					FileStream reader = new FileStream(LongFileName, FileMode.Open);
					memento = (Memento)m_serializer.Deserialize(reader);
					reader.Close();
				}
				catch
				{
					memento = new Memento(); //create default values
				}
			}
			else
			{
				memento = new Memento(); //create default values
			}
			return memento;
		}
		private string LongFileName
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Calbelia\ioSoftware\";
				// Creating the folder on every access lets Save open its writer without a
				// missing-directory error.
				if ( !Directory.Exists(path) )
				{
					Directory.CreateDirectory(path);
				}
				// The file is named after CriteriaControl's type name.
				return path + typeof(CriteriaControl).Name + ".xml";
			}
		}
	}
}
