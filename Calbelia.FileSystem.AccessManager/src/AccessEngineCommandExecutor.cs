/*
 * Connects engine file notifications to the command framework. For a container and an event kind,
 * it adds or removes a handler on the EventReceiver of the container's engine. Each handler turns
 * an incoming file notification into a command execution attempt on the singleton container. Link
 * and unlink must be called with the same event kind so that each added handler is later removed.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Notifications;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	public class AccessEngineCommandExecutor : Calbelia.CommandManagement.Executors.AbstractCommandExecutor
	{
		/// <summary>
		/// Only FileChanged and FileDeleted are accepted, and any other kind fails the require
		/// check with an ArgumentException. The receiver is given the matching numeric
		/// AccessManagerEvent id, while the caller passes the AccessEngineEvents flyweight.
		/// </summary>
		protected override void LinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			Check.Require.IsTrue( !( controlInstance == null ), "controlInstance", typeof( ArgumentNullException ) );
			Check.Require.IsTrue( controlInstance is AccessEngineContainer );

			IEngine engine = ( ( AccessEngineContainer )controlInstance ).Engine;
			EventReceiver receiver = EventReceiver.Get( engine );
		
			if( eventType == AccessEngineEvents.FileChanged)
			{
				receiver.AddEvent( ( int )AccessManagerEvent.FileChanged, new EventHandler( this.OnFileChanged ), true
					, Manager.ApplicationMainControl );
			}
			else if( eventType == AccessEngineEvents.FileDeleted )
			{
				receiver.AddEvent( ( int )AccessManagerEvent.FileDeleted, new EventHandler( this.OnFileDeleted ), true
					, Manager.ApplicationMainControl );
			}
			else
				Check.Require.IsTrue( false, "eventType:" + eventType.ToString(), typeof( ArgumentException ) );
		}

		protected override void UnlinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			Check.Require.IsTrue( !( controlInstance == null ), "controlInstance", typeof( ArgumentNullException ) );
			Check.Require.IsTrue( controlInstance is AccessEngineContainer );

			IEngine engine = ( ( AccessEngineContainer )controlInstance ).Engine;
			EventReceiver receiver = EventReceiver.Get( engine );
		
			if( eventType == AccessEngineEvents.FileChanged )
			{
				// A new delegate is enough for removal because .NET delegates compare equal when
				// they wrap the same method on the same target, which here is this executor.
				receiver.RemoveEvent( ( int )AccessManagerEvent.FileChanged, new EventHandler( this.OnFileChanged ) );
			}
			else if( eventType == AccessEngineEvents.FileDeleted )
			{
				receiver.RemoveEvent( ( int )AccessManagerEvent.FileDeleted, new EventHandler( this.OnFileDeleted ) );
			}
			else
				Check.Require.IsTrue( false, "eventType:" + eventType.ToString(), typeof( ArgumentException ) );
		}

		/// <summary>
		/// Closes whatever the receiver holds for this executor. The disposing flag is not checked,
		/// so this runs both when disposing and when finalizing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			EventReceiver.Close( this );
		}

		#region Event handlers
		/// <summary>
		/// Both handlers ignore which engine raised the event and always route to the singleton
		/// container. They wrap the file sender in NotificationEventArgs and drop the incoming
		/// EventArgs.
		/// </summary>
		protected virtual void OnFileChanged( object sender, EventArgs e )
		{
			Check.Require.IsTrue( sender is IFile );
			
			AccessEngineContainer container = AccessEngineContainer.Instance();
			AttemptCommandExecution( container, new NotificationEventArgs( sender ), AccessEngineEvents.FileChanged );
		}
		protected virtual void OnFileDeleted( object sender, EventArgs e )
		{
			Check.Require.IsTrue( sender is IFile );
			
			AccessEngineContainer container = AccessEngineContainer.Instance();
			AttemptCommandExecution( container, new NotificationEventArgs( sender ), AccessEngineEvents.FileDeleted );
		}
		#endregion //Event handlers
	}
}
