/*
 * Wraps a FileSystemWatcher so that a burst of change, create and delete notifications reaches
 * subscribers as one FileChangedEvent. The first notification is published and sets a mask flag,
 * and later ones are dropped while the flag is set. A one-shot timer of the given delay in
 * milliseconds then clears the flag. Path, filters and the subdirectory flag pass straight through
 * to the inner watcher, and nothing is raised until Start is called.
 */
using System.IO;
using System.Timers;
using System.Threading;


namespace Calbelia.Notifications
{
	/// <summary>
	/// Summary description for FileWatcher.
	/// </summary>
	public class FileWatcher
	{
		public delegate void FileChangedHandler(object sender, FileSystemEventArgs e);
		public event FileChangedHandler FileChangedEvent;
		
		private System.IO.FileSystemWatcher m_fileWatcher = null;
		private System.Timers.Timer m_timer = null;
		private bool m_fileChangedEventsMasked = false;

		public FileWatcher(int delay)
		{
			m_timer = new System.Timers.Timer(delay);
			m_timer.Stop();
			// With AutoReset off, each start of the timer clears the mask exactly once.
			m_timer.AutoReset = false;
			m_timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimerElapsed);

			m_fileWatcher = new System.IO.FileSystemWatcher();
			m_fileWatcher.EnableRaisingEvents = false;
			m_fileWatcher.Changed += new System.IO.FileSystemEventHandler(OnChanged);           
			m_fileWatcher.Created += new System.IO.FileSystemEventHandler(OnChanged);           
			m_fileWatcher.Deleted += new System.IO.FileSystemEventHandler(OnChanged);           
			m_fileChangedEventsMasked = false;
		}

		public string Path
		{
			set { m_fileWatcher.Path = value; }
			get { return m_fileWatcher.Path; }
		}

		public System .IO.NotifyFilters NotifyFilter
		{
			set { m_fileWatcher.NotifyFilter = value; }
			get { return m_fileWatcher.NotifyFilter; }
		}

		public string  Filter
		{
			set { m_fileWatcher.Filter = value; }
			get { return m_fileWatcher.Filter; }
		}

		public bool IncludeSubdirectories
		{
			set { m_fileWatcher.IncludeSubdirectories = value; }
			get { return m_fileWatcher.IncludeSubdirectories; }
		}

		public void Start()
		{
			m_fileWatcher.EnableRaisingEvents  = true;
		}

		public void Stop()
		{
			m_fileWatcher.EnableRaisingEvents  = false;
		}

		protected void OnTimerElapsed(object source, ElapsedEventArgs e)
		{
			// Runs on a timer thread; clearing the flag lets the next notification be published.
			lock(this){ m_fileChangedEventsMasked = false; }
		}

		protected void OnChanged(object sender, FileSystemEventArgs e)
		{
			if( !m_fileChangedEventsMasked)
			{
				PublishEvent(sender,e);

				lock(this){ m_fileChangedEventsMasked = true; }

				// The timer is started after the publish, so the quiet window is counted from the
				// point subscribers have finished handling the event.
				m_timer.Start();
			}
		}

		/// <summary>
		/// The sender passed on is the inner FileSystemWatcher, not this object.
		/// </summary>
		protected void PublishEvent(object sender, FileSystemEventArgs e)
		{
			// Notify subscribers
			if( FileChangedEvent != null )
				FileChangedEvent(sender, e);
		}
	}
}
