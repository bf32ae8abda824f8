/*
 * Keeps the names of documents created or changed during a synchronization, stores the set in
 * Configuration.DocumentSet as BinaryFormatter bytes, and tells local and remote listeners when it
 * is updated or completed. Callers fill it with Add and Remove, call Update to report progress,
 * then call Complete. A successful Complete saves the set so GetLast can restore it, and adds its
 * counts to the LDM statistics in the pen configuration. A restored set counts as completed, so a
 * remote subscriber to Completed is told at once with Success.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;
using Calbelia.Diagnostics.Traces;
using Calbelia.Threading;
using Calbelia.Pen.Search;
using Calbelia.Pen.Search.Business;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Business;
using System.Collections.Generic;

namespace Calbelia.Pen.Synchronizer
{
	[Serializable]
	public class DocumentSet : Calbelia.Runtime.Remoting.EventSender, IDocumentSet, ISerializable
	{
		//---------------------------------------------------------------------
		// Static Members
		//---------------------------------------------------------------------

		[NonSerialized]
		protected static LogTrace t = new LogTrace(TraceLevel.Warning);

		//---------------------------------------------------------------------
		// Members
		//---------------------------------------------------------------------

		private ArrayList m_newDocuments;
		/// <summary>
		/// Both lists hold document names, not Document objects, with each name at most once per
		/// list; one name can be in both lists.
		/// </summary>
		private ArrayList m_updatedDocuments;
		/// <summary>
		/// Not serialized, so a set rebuilt by Deserialize has a null Synchronization.
		/// </summary>
		[NonSerialized]
		private ISynchronization m_synch = null;

		//---------------------------------------------------------------------
		// Constructors
		//---------------------------------------------------------------------

		internal DocumentSet(ISynchronization synch)
		{
			m_synch = synch;
			m_newDocuments = new ArrayList();
			m_updatedDocuments = new ArrayList();
		}

		//---------------------------------------------------------------------
		// EventSender
		//---------------------------------------------------------------------

		protected override string DoFormatEvent(int eventId)
		{
			return ((DocumentSetEvent) eventId).ToString();
		}

		public override void SubscribeEvent(int id, RemoteEventHandler handler)
		{
			base.SubscribeEvent(id, handler);

			DocumentSetEvent evt = (DocumentSetEvent)id;

			// A handler that subscribes after a successful Complete, or to a restored set, would
			// never see the Completed event, so the event is replayed to that handler alone with a
			// Success status.
			if (evt == DocumentSetEvent.Completed)
			{
				if (m_completed)
					this.Invoke(handler, id, this,
						new DocumentSetCompletedArgs(
						DocumentSetCompletionStatus.Success), SubscriptionQueue);
			}
		}

		//---------------------------------------------------------------------
		// Properties
		//---------------------------------------------------------------------

		public Engine Engine
		{
			get { return Calbelia.Pen.Synchronizer.Engine.Instance; }
		}

		public ISynchronization Synchronization
		{
			get { return m_synch; }
		}

		public string[] NewDocuments
		{
			get
			{
				string[] list = new string[m_newDocuments.Count];

				m_newDocuments.CopyTo(list);
				return list;
			}
		}

		public string[] UpdatedDocuments
		{
			get
			{
				string[] list = new string[m_updatedDocuments.Count];

				m_updatedDocuments.CopyTo(list);
				return list;
			}
		}

		//---------------------------------------------------------------------
		// IDispose
		//---------------------------------------------------------------------

		protected override void Dispose(bool disposing)
		{
			base.Dispose( disposing );
		}

		//---------------------------------------------------------------------
		// ISerialize
		//---------------------------------------------------------------------

		protected DocumentSet(SerializationInfo info, StreamingContext context)
		{
			m_newDocuments = (ArrayList)info.GetValue("NewDocuments", typeof(ArrayList));
			m_updatedDocuments = (ArrayList)info.GetValue("UpdatedDocuments", typeof(ArrayList));

			// Complete saves the set only on success, so a restored set is treated as completed.
			m_completed = true;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("NewDocuments", m_newDocuments);
			info.AddValue("UpdatedDocuments", m_updatedDocuments);
		}

		public void Serialize()
		{
			MemoryStream memoryStream	= new MemoryStream();
			BinaryFormatter formatter	= new BinaryFormatter();
			try
			{
				formatter.Serialize(memoryStream, this);
                // If serialization throws, this assignment is skipped and the stored value stays
                // as it was; the error is only logged.
                Configuration.DocumentSet = memoryStream.GetBuffer();
			}
			catch (Exception e)
			{
				t.Error("Failed to serialize the document set : " + e.Message);
			}
		}

		public static DocumentSet GetLast()
		{
			return Deserialize();
		}

		private static DocumentSet Deserialize()
		{
			byte[] buffer = Configuration.DocumentSet;

			// When no set is stored, or the stored one fails to deserialize, GetLast returns null.
			if (buffer != null)
			{
				try
				{
					MemoryStream stream			= new MemoryStream(buffer);
					BinaryFormatter formatter	= new BinaryFormatter();
					formatter.Binder = new DocumentSetBinder();

					return (DocumentSet)formatter.Deserialize(stream);
				}
				catch (Exception e)
				{
					t.Error("Failed to deserialize the document set : " + e.Message);
				}
			}
			return null;
		}

		private sealed class DocumentSetBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only these two type names resolve, whatever the assembly name. Any other name
				// throws, and Deserialize catches that, logs it and returns null.
				if (typeName == typeof(DocumentSet).FullName)
					return typeof(DocumentSet);
				if (typeName == typeof(ArrayList).FullName)
					return typeof(ArrayList);
				throw new SerializationException("Unexpected type in the document set : " + typeName);
			}
		}

		//------------------------------------------------------------------------------
		//	Update
		//
		public event EventHandler Updated;
		public event EventHandler Completed;
		private bool m_completed = false;

		public void Update()
		{
			if (Updated != null)
				Updated(this, EventArgs.Empty);

			BeginRaiseEvent((int)DocumentSetEvent.Updated,
				this, EventArgs.Empty);
		}
		public void Complete(bool success)
		{
			// On failure the flag is false, so later Completed subscribers get no replay, and the
			// set is neither saved nor counted in the statistics.
			m_completed = success;

			if (success)
			{
				Serialize();
				UpdateLDMData();
			}
			DocumentSetCompletionStatus status = (success ?
				DocumentSetCompletionStatus.Success :
				DocumentSetCompletionStatus.Canceled);
			DocumentSetCompletedArgs args =
				new DocumentSetCompletedArgs(status);

			if (Completed != null)
				Completed(this, args);

			// Saving and the statistics update come first, then local Completed handlers, then
			// remote subscribers.
			RaiseEvent((int)DocumentSetEvent.Completed, this, args);
		}

		public void Clear()
		{
			m_newDocuments.Clear();
			m_updatedDocuments.Clear();
		}

		public void Add(ArrayList documents, bool newDocuments)
		{
		  // Each item is cast to Document; a non-Document item throws InvalidCastException, and
		  // the items before it stay added.
		  foreach(Document doc in documents)
			{
				Add(doc, newDocuments);
			}
		}

		public void Add(Document document, bool newDocuments)
		{
			if (newDocuments)
				Add(m_newDocuments, document);
			else
				Add(m_updatedDocuments, document);
		}

		protected void Add(ArrayList list, Document document)
		{
			// Only the name is kept, so adding the same document twice leaves one entry.
			if (!list.Contains(document.Name))
				list.Add(document.Name);
		}

		public void Remove(Document document)
		{
			m_newDocuments.Remove(document.Name);
			m_updatedDocuments.Remove(document.Name);
		}

		/// <summary>
		/// Loads each new document in full and counts those marked done. It then adds the document
		/// count, one download and the done count to the running LDM sums. LdmDownloadTime and
		/// LdmInstallationTime are stored as seconds since the Unix epoch; the second is parsed
		/// from Configuration.Stamp with a fixed en-US pattern.
		/// </summary>
		protected void UpdateLDMData()
		{
			int newActivitySum = 0;
			DateTime utcStartTime = new DateTime(1970,1,1,0,0,0);

			try
			{
				DocumentSerializer ser = DocumentSerializerFactory.Create();
				string[] list = NewDocuments;

				foreach (string name in list)
				{
					Document doc = ser.Load(name, Document.ModelType.All);
					if (doc.EditableDocumentInformation.IsDone)
						newActivitySum++;
				}

				// For three new documents of which two are done, LdmDocumentSum grows by 3,
				// LdmDownloadSum by 1 and LdmActivitySum by 2.
				Calbelia.Pen.Configuration.LdmDocumentSum += list.Length;
				Calbelia.Pen.Configuration.LdmDownloadSum++;
				Calbelia.Pen.Configuration.LdmActivitySum += newActivitySum;

				TimeSpan ts = DateTime.Now - utcStartTime;
				Calbelia.Pen.Configuration.LdmDownloadTime = ts.TotalSeconds;
				string stamp = Calbelia.Pen.Configuration.Stamp;
				DateTime DT = DateTime.ParseExact(stamp, "M'-'d'-'yyyy HH':'mm':'ss", new CultureInfo("en-US", false));
				ts = DT - utcStartTime;
				Calbelia.Pen.Configuration.LdmInstallationTime = ts.TotalSeconds;
			}
			catch (Exception e)
			{
				// Any exception stops the rest of the update. A document that fails to load leaves
				// every sum unchanged, while an unparsable Stamp leaves only LdmInstallationTime
				// unwritten.
				t.Error(e.Message + " - " + e.Source);
			}
		}
		//------------------------------------------------------------------------------
	}
}
