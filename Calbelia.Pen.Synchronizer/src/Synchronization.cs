using System;
using System.Collections;
using System.Diagnostics;
using Calbelia.Pen.Device;
using Calbelia.Pen.Search.Applicative;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Runtime.Remoting;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.Utilities;

namespace Calbelia.Pen.Synchronizer
{
	/**
	 * This class is the main class for the synchronizer layer, it links the <see cref="IPenSynchronizer">Device</see>
	 * layer with <see cref="HandWrittenData">Data</see> layer.
	 */
	public class Synchronization : IDisposable
	{	
		#region Nested Types

		public delegate void PageHandler(int pageCount);

		#endregion

		#region Members & Events

		static LogTrace s_trace = new LogTrace(TraceLevel.Warning);
		protected HandwrittenData.Business.Folder m_folder;

		private PageHandler m_onePageCreated;

		public event PageHandler OnePageCreated
		{
			// Synchronized add and remove lock this instance, so concurrent subscriptions do not
			// lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				m_onePageCreated += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onePageCreated -= value;
			}
		}
		
		#endregion

		/**
		 * This member contains the document being downloaded.
		 */
		private DocumentSet m_documentSet = null;

		/**
		 * Contains PageUpdate notifications of the current synhcronization.
		 */
		private ArrayList m_notifications = new ArrayList();

		/**
		 * Contains the number of page whatever be their status.
		 */
		private int m_pageCount = 0;

		/**
		 * reference to the synchronization interface.
		 */
		private ISynchronization m_synch = null;

		/**
		 * Constructor, links the <see cref="IPenSynchronizer">Device</see> layer with <see cref="HandWrittenData">Data</see>
		 * layer.
		 */
		public Synchronization(ISynchronization synch)
		{
			m_synch = synch;
			EventReceiver.Get(synch).Subscribe( new EventHandler(OnSynchSubscribe) );
		}

		// Easy accessibility of engine
		private static Engine Engine
		{
			get
			{
				return Pen.Synchronizer.Engine.Instance;
			}
		}

		#region IDisposable Implementation

		/**
		 * Destructor:
		 * This object is a bridge between two layers, it means that even if the two others disappeared, the bridge
		 * has to stay, if the bridge is lost, the two layers covered become unusable and leads to crash on next use.
		 * We force the bridge the stay until envent Disposing is called by synchronizer memory manager.
		 * That is why we inhibate the destructor when a such event is raised.
		 */
		~Synchronization()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);

			// After an explicit Dispose the finalizer is skipped, so Cancel is not attempted a
			// second time.
			GC.SuppressFinalize( this );
		}

		private void Dispose(bool disposing)
		{
			// This runs from both Dispose and the finalizer. Exceptions from Cancel are swallowed
			// so disposal always completes.
			EventReceiver.Close(this);
			try
			{
				if (m_synch != null)
				{
					m_synch.Cancel();
					m_synch = null;
				}
			}
			catch {}
		}
		#endregion

		#region Synch Events Handler
		/*
		 * This method is automatically called when Synch object starts a Synchronization.
		 * This is an hook, to subscribe for Anoto synchronization events.
		 * If we don't subscribe, we can't be notified of such events, and we don't need them.
		 * With the Anoto SDK, we can filter these events.
		 */
		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			ISynchronization s = (ISynchronization)sender;

			EventReceiver receiver = EventReceiver.Get(s);

			// The first four handlers are registered with Engine.Control. The completion handler
			// is registered without it.
			receiver.AddEvent(40,	new EventHandler( OnSynchAllowStart ), Engine.Control);
			receiver.AddEvent(51,	new EventHandler( OnNotifyApplicationStarted ), Engine.Control);
			receiver.AddEvent(52,	new EventHandler( OnNotify ), Engine.Control);
			receiver.AddEvent(62,	new EventHandler( OnNotifyApplicationDone ), Engine.Control);
			receiver.AddEvent(64,	new EventHandler( OnSynchCompleted ));
		}

		/// <summary>
		/// This method is called when the Synchronization is allowed to start.
		/// We use this hook to start the downloading into the application,
		/// to do that, we create a <see cref="DownloadController"/> object.
		/// </summary>
		/// <param name="sender">Synchronization object</param>
		/// <param name="args">Event arguments</param>
		private void OnSynchAllowStart(object sender, EventArgs args)
		{
			ISynchronization s = (ISynchronization) sender;

			IQuery query = ((AllowStartSynchArgs)args).Query;
			// The request is denied before the controller is built. If the DownloadController
			// constructor throws, the synchronization is cancelled so it does not go on without a
			// controller.
			query.Deny();

			try
			{
				DownloadController ctrl = new DownloadController(this, s);	
			}
			catch
			{
				s.Cancel();
			}
		}

		/**
		 * This method is called by the synchronization layer when a service is applied to a page.
		 * We use this hook to start the page notification engine wich translates Anoto Pen pages into HandWrittenData layer files.
		 * This notification is raised only for the first booted service. (In our case, we are expecting only one service per synchro).
		 * @param sender the synchronization object.
		 * @param args the event arguments.
		 */
		private void OnNotifyApplicationStarted(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization)sender;

			if (Configuration.Download.HasPenFileSupport)
			{
				PrepareForPenFileCreation();
			}
		}

		/**
		 * This method is called by the synchronization layer when a service is applied to several pages.
		 * @param sender the synchronization object.
		 * @param args the event arguments.
		 */
		private void OnNotify(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization)sender;
			NotifyArgs notifyArgs = (NotifyArgs)args;
			
			if (Configuration.Download.HasPenFileSupport)
			{
				DoSynchNotify(synch, notifyArgs);
			}
		}

		private void OnNotifyApplicationDone(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization)sender;
			if( m_documentSet != null )
			{
				m_documentSet.Update();
			}
		}
		
		/**
		 * This is the last method called when the whole synchronization is terminated.
		 * The destruction of the synch object is done in this method, we can't dispose it before
		 * (because some Anoto components are still using it to terminate the synchro) so we have to do it
		 * here. After that, no operations are possible on Synchronizer object.
		 * @see Dispose
		 * @param sender Synchronization object
		 * @param args Unused
		 */
		private void OnSynchCompleted(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization)sender;
			try
			{
				SynchCompletionStatus status = ((SynchCompletedArgs)args).Status;
				if (Configuration.Download.HasPenFileSupport)
				{
					CompletePenFileCreation();
				}

				if( m_documentSet != null )
				{
					// The document set is told of success only for Success. Every other status
					// completes it as failed.
					m_documentSet.Complete( status == SynchCompletionStatus.Success );
				}
			}
			finally
			{
				EventReceiver.Close( synch, null );
				// m_synch is cleared before Dispose so that Dispose does not call Cancel on a
				// synchronization that has already completed.
				m_synch = null;
				Dispose();
			}
		}
		#endregion

		#region Document Downloading
		/**
		 * This method prepares the synchronization to receive a new document.
		 * It starts the page notifier that translates the Anoto data into HandWrittenData objects.
		 */
		private void PrepareForPenFileCreation()
		{
			SearchController search = new SearchController(Startup.DocumentsDir);
			search.LoadingModel = HandwrittenData.Business.Document.ModelType.DownloadInfoOnly;
			// Documents in the trash folder are excluded, so a downloaded page is never merged
			// into a trashed document.
			search.Configuration.Add(new Pen.Search.Business.NotInFolderAndSubfoldersCriterion(Configuration.DocumentsDir + HandwrittenData.Business.Folder.TrashFolderName));
			search.Execution.Start();

			// ProcessPage searches this in-memory folder, not the disk. Documents created during
			// this synchronization are not added to it.
			m_folder = new HandwrittenData.Business.Folder("temp");

			foreach(ResultItem item in search.Results)
			{
				m_folder.AddDocument(item.Document);
			}

			// Started here and stopped in CompletePenFileCreation. Both run only when
			// HasPenFileSupport is set.
			HandwritingRecognition.Controller.StartEngine();

			try
			{
				Engine.FileEngine.AddRepository(Startup.DocumentsDir);
			}
			catch(NullReferenceException)
			{
				// Happen on Anoto bugs...
			}
		}

		/**
		 * This method processes the new page and start the notification (conversion) process.
		 * @param sender the synchronization object.
		 * @param args the event arguments.
		 */
		private void DoSynchNotify(ISynchronization synch, NotifyArgs notifyArgs)
		{
			AnotoStorage.IPen pen = Engine.StrokeStorage.getPen(synch.Pen.IdString);

			// Only the notification with index 0 counts pages and creates m_documentSet.
			// ProcessPage calls m_documentSet.Add, so it depends on this having run first.
			if (notifyArgs.Index == 0)
			{
				ProcessFirstNotification(synch, notifyArgs, pen);
			}

			// Force stack retrieval, due to Anoto memory management
			AnotoStorage.IStacks stacks = pen.getStacks(notifyArgs.Addresses, notifyArgs.SyncID);
			foreach(AnotoStorage.IStack stack in stacks)
			{
				foreach(AnotoStorage.IStackPage stackPage in stack)
				{
					//Check if logical page are identical
					//so we don't process twice the same page
					try
					{
						// A page is skipped when its "new logical page" area holds as many strokes
						// as the whole stack page. The progress event still fires, so every page
						// is counted exactly once. Any exception in this check falls through to
						// normal processing.
						AnotoStorage.pageArea logicalPage = stackPage.getPageArea("new logical page");
						if(logicalPage.penStrokes.Count == stackPage.penStrokes.Count)
						{
							if (m_onePageCreated != null) 
							{
								m_onePageCreated(this.m_pageCount);
							}
							continue;
						}
					}
					catch(System.Runtime.InteropServices.COMException)
					{
						//Do nothing
					}
					catch(Exception)
					{
						//Do nothing
					}

					switch (notifyArgs.Service)
					{
						// Pages of this service create no document, but they still advance the
						// progress count below.
						case "anoto::newbook" : 
							break;
						case "calbelia::training":
							ProcessTraining(synch, stackPage);
							// Training pages are removed from pen storage after processing,
							// whether or not recognition succeeded.
							pen.deletePages(stackPage.pageAddress + "#" + stackPage.copyNumber);
							break;
						default :
							ProcessPage(pen, stackPage, notifyArgs);
							break;
					}
					if (m_onePageCreated != null) 
					{
						m_onePageCreated(this.m_pageCount);
					}
				}
			}
		} 

		private void ProcessFirstNotification(ISynchronization synch, NotifyArgs notifyArgs, AnotoStorage.IPen pen)
		{
			// Count pages
			AnotoStorage.IStacks stacks = pen.getStacks("*.*.*.*#*", notifyArgs.SyncID);
			// The count is reset for each synchronization and covers every stack of this SyncID,
			// whatever its service, so it is the total that progress events refer to.
			m_pageCount = 0;
			foreach (AnotoStorage.IStack stack in stacks)
			{
				m_pageCount += stack.Count;
			}

			// The search's "last download only" criterion (031 LastDownloadCriterion) reads which pen was
			// downloaded and when; written before any page of this download is stamped.
			Calbelia.Configuration.IConfiguration registry = new Calbelia.Configuration.Registry.RegistryManager();
			string root = @"HKEY_CURRENT_USER\" + Configuration.DownloadRootKey;
			registry.SetString(root + "LastPenId", pen.penId);
			registry.SetString(root + "LastDownloadTime", DateTime.Now.ToString("o", System.Globalization.CultureInfo.InvariantCulture));

			m_documentSet = new DocumentSet(synch);
			Engine.Add(m_documentSet);
		}

		private void ProcessTraining(ISynchronization synch, AnotoStorage.IStackPage stackPage)
		{
			PageBuilder builder = new PageBuilder(stackPage, synch.Pen.IdString);
			HandwrittenData.Business.Page page = builder.GetPage();

			if (HandwritingRecognition.Controller.Process(page))	// generates the training file
			{
				// handwriting was processed successfully so show success message box
				DownloadController.ShowTrainingSucceeded();
			}
			else // handwriting was not processed successfully so show error message
				DownloadController.ShowError(InternalErrorType.TrainingFailed, null);

		}

		/**
		 * This method processes the new page and start the notification (conversion) process.
		 * @param pen pen object given by the notification.
		 * @param stackPage stackpage object given by the notification.
		 * @param notifyArgs notification arguments.
		 */
		private void ProcessPage(AnotoStorage.IPen pen, AnotoStorage.IStackPage stackPage, NotifyArgs notifyArgs)
		{
			ArrayList documents = new ArrayList();
			bool newDocument = false;
			// Every service except "anoto::unknown" counts as an update of already downloaded
			// pages.
			bool updateExisting = notifyArgs.Service != "anoto::unknown";

			SearchController search = new SearchController(m_folder);
			PageIdentityCriterion criterion = new PageIdentityCriterion(pen.penId, stackPage.pageAddress, stackPage.copyNumber, Configuration.IOLocalGUID);
			search.Configuration.Add( criterion );
			search.Execution.Start();

			PageNotification.UpdateMode mode = PageNotification.UpdateMode.Merge;

			// Mode by case: a new page gives a new document with Merge. A known page without a pad
			// file updates all matches, with FullSynch for updates and Merge otherwise. A known
			// page with a pad file updates only documents whose matching page has a pad file
			// (MergeKnownPages), or else gets a new document with Merge.
			if (search.Results.Count == 0) // page is new:
			{
				documents.Add(CreateNewDocument(stackPage, pen.penId));
				mode = PageNotification.UpdateMode.Merge;
				newDocument = true;
			}
			else // A page is updated, it has been already downloaded
			{
				// If no pad file is provided use "default server files"
				if (!criterion.PADFileProvided)
				{
					foreach(ResultItem item in search.Results)
					{
						documents.Add(item.Document);
					}
					if(updateExisting)
					{
						mode = PageNotification.UpdateMode.FullSynch;
					}
					else
					{
						mode = PageNotification.UpdateMode.Merge;
					}
				}
				else // Pad file is provided, much type compliance is trusted
				{
					if(updateExisting)
					{
						foreach (ResultItem r in search.Results)
						{
							HandwrittenData.Business.Document d = r.Document;

							foreach(HandwrittenData.Business.Page page in d.Pages)
							{
								if(criterion.IsSatisfiedBy(page))
								{
									// if criterion is satisfied by the specified page, 
									// check to see if the page has an associated pad_file ( meaning that this
									// page is a "known" page ).
									// if page is known, this document is eligible for update.

									if(page.PadFileProvided)
									{
										documents.Add(d);
										// This leaves only the page loop, so each matching
										// document is added once.
										break; // escape from inner loop
									}
								}
							}
						}   
						// When no matching page has a pad file, documents stays empty but the mode
						// is still MergeKnownPages.
						mode = PageNotification.UpdateMode.MergeKnownPages;
					}
					else // Page is not an update, so it must be new but with an already known pad_file
					{
						documents.Add(CreateNewDocument(stackPage, pen.penId));
						mode = PageNotification.UpdateMode.Merge;
						newDocument = true;
					}
				}
			}

			m_documentSet.Add(documents, newDocument);
			// Notifications are only queued here. Their documents are merged when
			// CompletePenFileCreation runs at synchronization completion, in the order they were
			// added.
			m_notifications.Add(new PageNotification(pen, notifyArgs, stackPage.pageAddress, stackPage.copyNumber, documents, mode, Engine.FileEngine));
		}

		/**
		 * This method process the page to extract <see cref="HandWrittenData">Data</see> information to create the new
		 * document that will contain the page, this document name will be its file path.
		 * @param stackPage Anoto data structure, given by the notifier to acces page data.
		 * @param penId Anoto pen identifier.
		 * @return a document is stored into a file, and then a new <see cref="HandwrittenData.Business.Document">Document</see> object
		 * is created to be given back to the notifier.
		 */
		private HandwrittenData.Business.Document CreateNewDocument(AnotoStorage.IStackPage stackPage, string penId)
		{
			PageBuilder builder = new PageBuilder(stackPage, penId);

			string fileName = GetFileName(builder);

			IO.PathServices.MakeValidFileName(ref fileName, '-');
			string filePath = GetValidPath(fileName);
			HandwrittenData.Business.Page page = builder.GetPage(false);
			HandwrittenData.Business.Document document = new HandwrittenData.Business.Document();
			document.AddPage(page);

			// must set the name here so that if we satisfy the threshold,
			// we will fire a document filed event that can be listened to.
			document.Name = filePath;

			HandwrittenData.Persistence.DocumentSerializer serializer = HandwrittenData.Persistence.DocumentSerializerFactory.Create();
			// The new file is written right away, before queued notifications merge any strokes
			// into it.
			serializer.Save(filePath, document);

			return document;
		}

		private string GetFileName(PageBuilder builder)
		{
			string docName = string.Empty;

			// Pages from this notes service always get the fixed resource name and bypass the
			// naming strategy.
			if (builder.LplsPage.service == "3m::notes")
			{
				return Pen.Resources.PostItFileName;
			}

			docName = Resources.Manager.GetString("UntitledDocumentName");

			// Create the page because page getter += stroke and mustn't be called twice
			HandwrittenData.Business.Page page = builder.GetPage(false);
			string subjectName = Resources.Manager.GetString("UntitledDocumentName");

			// Try to recognize subject to use it as name if ever an option
			// choosed
			switch (Configuration.Download.FileNaming)
			{					
					// Strategies using the subject
				case FileNamingMode.Subject:
				case FileNamingMode.SubjectAndPage:
				case FileNamingMode.SubjectAndDate:
						
					// Use "Subject" zone definition to create the stroke subset to recognize
					if (builder.AddStrokesFromArea("subject", ref page))
					{
						// Recognize subject
						try
						{
							// Use the Subject/Name recognition method
							HandwritingRecognition.Controller.Process(   page,
								HandwritingRecognition.Controller.RecognitionType.IsolatedCharacters);

							subjectName = page.GetArea("subject").CustomAttributes[
								"calbelia_recognition_result"].ToString();
						}
						catch(System.Exception e)
						{
							// On failure the subject stays the untitled text and only an error is
							// traced.
							s_trace.Error("Failed to recognize 'subject' field :" + e.Message);
						}
					}
					break;
			}

			switch (Configuration.Download.FileNaming)
			{
				case FileNamingMode.PageAndDate:
					// Documentname= page_oo date
					if (page.CustomAttributes.ContainsKey("page_num"))	// If Page Number exists...
					{
						// The "Page" resource is followed directly by the number, with no space
						// added. Without page_num the name is just the date.
						docName = Resources.Manager.GetString("Page");
						docName += page.CustomAttributes["page_num"].ToString();
					}
					// The current culture's short date can contain characters that are invalid in
					// file names. CreateNewDocument passes the result through MakeValidFileName
					// with '-'.
					docName += " " + DateTime.Now.ToShortDateString();
					break;

				case FileNamingMode.Subject:
					// Documentname = Subject
					docName = subjectName;
					break;

				case FileNamingMode.SubjectAndDate:
					// Documentname = Subject Date
					docName = subjectName;
					docName += " " + DateTime.Now.ToShortDateString();
					break;

				case FileNamingMode.SubjectAndPage:
					// Documentname = Subject Pages_oo
					docName = subjectName;
					if (page.CustomAttributes.ContainsKey("page_num"))	// If Page Number exists...
					{
						docName += " " + Resources.Manager.GetString("Page");
						docName += page.CustomAttributes["page_num"].ToString();
					}
					break;

				// SubjectAndDate is not among the recognition strategies, so its name is the
				// untitled text plus the date.
				case FileNamingMode.UntitledAndDate:
				default:
					// Documentname= untitled date
					docName += " " + DateTime.Now.ToShortDateString();
					break;
			}

			return docName;
		}

		private string GetValidPath(string fileName)
		{
			// DocumentsDir is joined by plain concatenation, so it must end with a separator for
			// files to land inside it.
			string filePath = Startup.DocumentsDir + fileName + ".pen";

			int iter = 2;

			if (System.IO.File.Exists(filePath))
			{
				// and have a correctly formatted path
				while (System.IO.File.Exists(filePath))
				{
					// Candidates run "name.pen", then "name(2).pen", "name(3).pen", and so on
					// until a path does not exist.
					filePath = Startup.DocumentsDir + fileName + "(" + iter++ + ").pen";
				
					// break out of the loop when this new filepath does not exist
				}
			}

			return filePath;
		}
		#endregion

		/**
		 * Cleans the synchronization object after the last process has been finished.
		 */
		private void CompletePenFileCreation()
		{
			// At this moment, every notification has updated documents for every pages
			// it can, so we have to finish the update now (files and panels)
			// So, foreach's notification, for each document (file path), update
			// files by notification and add a document in the DocumentSet class
			foreach( PageNotification notification in m_notifications )
			{
				notification.Process(m_documentSet);
			}

			try
			{
				// A failure to stop the engine is only logged, so completion still goes on to
				// update the document set.
				HandwritingRecognition.Controller.StopEngine();
			}
			catch (Exception e)
			{
				s_trace.Warning("Failed to stop handwritten Recognition engine : " + e.Message);
			}
		}
	}

}
