using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

using Calbelia.Pen.HandwrittenData.Utilities;

using SubscriptionApiLib; // define the COM interfaces hosted by ActiveServices\COM+.

using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Registers the application subscriptions during setup.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		/// <summary>
		/// progID for the service implementation.
		/// </summary>
		public const string DIRECTORS_PROG_ID = "Calbelia.Pen.LplsHost.Directors.1";

		/// <summary>
		/// Subscribe the application to CalbeliaPen Link.
		/// </summary>
		private void SubscribeApplications(ref IDictionary stateSaver) 
		{
			try 
			{ 
				// A failure to create the subscription manager is logged and rethrown so the whole
				// install fails; a failure for a single service is recorded and does not stop the
				// rest.
				SubscriptionManagerClass sm = new SubscriptionManagerClass(); 

				// For all applications supported by the DataManager register
				// a subscription on behalf of the DataManager.
				foreach(string service in Page.Activities.Keys)
				{
					try 
					{
						Context.LogMessage(String.Format(">service = {0}", service));
						sm.RegisterSubscription(service, DIRECTORS_PROG_ID);
						// Each service is recorded as "TRUE" or "FALSE" so rollback and uninstall
						// undo only the registrations that succeeded.
						stateSaver.Add(service,"TRUE");
					}
					catch
					{
						stateSaver.Add(service,"FALSE");
						Context.LogMessage(String.Format(">Can't register Subscription: {0}", service));
					}
				}
				Context.LogMessage(String.Format(">{0} subscriptions registered", ((ISubscriptions)sm.Subscriptions).Count));
			}
			catch(Exception excp) 
			{ 
				Context.LogMessage(">Impossible to create SubscriptionManagerClass"); 
				// Rethrowing the caught variable resets the stack trace of the original exception.
				throw excp;
			}
		}

		/// <summary>
		/// Unsubscribe the application from CalbeliaPen Link.
		/// </summary>
		private void UnSubscribeApplications(IDictionary savedState) 
		{
			try 
			{ 
				SubscriptionManagerClass sm = new SubscriptionManagerClass(); 

				// For all applications supported by the LPLSHost unregister
				// a subscription on the behalf of the DataManager.
				foreach(string key in savedState.Keys) 
				{
					try 
					{ 
						// Keys written by other installers, or services whose registration failed,
						// are skipped.
						if("TRUE".Equals(savedState[key])) 
						{ 
							Context.LogMessage(String.Format(">service = {0}", key));
							sm.UnregisterSubscription(key, DIRECTORS_PROG_ID);
						}
					} 
					catch
					{
						Context.LogMessage(String.Format(">Can't Unregister Subscription: {0}", key));
					}
				}
			}
			catch(Exception)
			{
				// Cleanup errors are logged and swallowed so rollback and uninstall can still
				// complete.
				Context.LogMessage(">Impossible to create SubscriptionManagerClass");
			}
		}

		/// <summary>
		/// Overrides Installer.Install to subscribe application to CalbeliaPen Link.
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver) 
		{
			Context.LogMessage(">SubscribeApplications:");
			// Subscribe application to CalbeliaPen Link.
			SubscribeApplications(ref stateSaver);

			base.Install(stateSaver);
		}

		/// <summary>
		/// Overrides Installer.Commit to perform  additional processing during commits.
		/// </summary>
		/// <param name="savedState"></param>
		public override void Commit(IDictionary savedState) 
		{
			base.Commit(savedState);
		}


		/// <summary>
		/// Overrides Installer.Rollback to perform specialized processing during Rollback.
		/// </summary>
		/// <param name="savedState"></param>
		public override void Rollback(IDictionary savedState) 
		{
			Context.LogMessage(">UnSubscribeApplications");
			// Unsubscribe application from CalbeliaPen Link.
			UnSubscribeApplications(savedState);
            base.Rollback(savedState);
		}

		/// <summary>
		/// Overrides Installer.Uninstall to unsubscribe application from CalbeliaPen Link.
		/// </summary>
		/// <param name="savedState"></param>
		public override void Uninstall(IDictionary savedState) 
		{
			Context.LogMessage(">UnSubscribeApplications");
			// Unsubscribe application from CalbeliaPen Link.
			UnSubscribeApplications(savedState);

			base.Uninstall(savedState);
		}
	}
}
