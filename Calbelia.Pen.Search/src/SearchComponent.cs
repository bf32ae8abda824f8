/*
 * Wraps a criteria form behind the ISearch interface, passing each method, property and event
 * subscription straight to the one form created in the constructor. Disposing the component
 * disposes that form.
 */
using System;
using System.Windows.Forms;

using Calbelia.Notifications;
using Calbelia.Pen.Search.Presentation;


namespace Calbelia.Pen.Search
{
	public class SearchComponent : ISearch, IDisposable
	{
		private ISearch m_searchCriteriaForm = null;		

		public SearchComponent()
		{
			m_searchCriteriaForm = new CriteriaForm();			
		}
		/// <summary>
		/// This runs only if Dispose was never called. It passes false so the finalizer does not
		/// touch the form, which may already have been finalized.
		/// </summary>
		~SearchComponent() 
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization here stops a later finalizer run after the form has already
			// been disposed.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_searchCriteriaForm.Dispose();
			}
		}
		#region ISearch Members

		public void Show()
		{
			m_searchCriteriaForm.Show();
		}

		public void ShowDialog(IWin32Window parent)
		{
			m_searchCriteriaForm.ShowDialog(parent);
		}

		public void BringToFront()
		{
			m_searchCriteriaForm.BringToFront();
		}

		public string Folder
		{
			get
			{
				return m_searchCriteriaForm.Folder;
			}
			set
			{
				m_searchCriteriaForm.Folder = value;
			}
		}

		public bool IsRunning
		{
			get
			{
				return m_searchCriteriaForm.IsRunning;
			}
		}

		public void Stop()
		{
			m_searchCriteriaForm.Stop();
		}

		/// <summary>
		/// Handlers are attached to the form's own event, so the form raises them directly.
		/// </summary>
		public event NotificationHandler SearchProgress
		{
			add
			{
				m_searchCriteriaForm.SearchProgress+=value;
			}

			remove
			{
				m_searchCriteriaForm.SearchProgress-=value;
			}
		}
		public event System.EventHandler Closed
		{
			add
			{
				m_searchCriteriaForm.Closed+=value;
			}
            
			remove
			{
				m_searchCriteriaForm.Closed-=value;
			}
		}
		#endregion

	}
}
