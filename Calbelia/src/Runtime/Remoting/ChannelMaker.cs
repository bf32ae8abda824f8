/*
 * Provides the URL of a TCP remoting channel this process listens on. It reuses any TcpChannel
 * already registered, or else registers a new local-only one on a port the system chooses.
 */
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Collections;


namespace Calbelia.Runtime.Remoting
{
	public class ChannelMaker
	{
		static string m_url;

		static ChannelMaker()
		{
			// Runs once, before Url is first read; the first URL the channel reports for an empty
			// object URI becomes the stored address.
			m_url = CreateTcpChannel().GetUrlsForUri("")[0];
		}

		public static string Url
		{
			get
			{
				return m_url;
			}
		}

		private static IChannelReceiver CreateTcpChannel()
		{
			IChannel[] channels = ChannelServices.RegisteredChannels;

			foreach(IChannel c in channels)
			{
				if (c is TcpChannel)
				{
					return (IChannelReceiver)c;
				}
			}

			IServerChannelSinkProvider sp = CreateSinkProvider();

			IDictionary dictionary = new Hashtable();
			// Port 0 lets the operating system pick a free port; rejectRemoteRequests limits
			// callers to the local machine.
			dictionary["port"] = 0;
			dictionary["rejectRemoteRequests"] = true;
			
			TcpChannel channel = new TcpChannel(dictionary, null, sp);

			ChannelServices.RegisterChannel(channel);
			
			return channel;
		}

		private static IServerChannelSinkProvider CreateSinkProvider()
		{
			BinaryServerFormatterSinkProvider sp = new BinaryServerFormatterSinkProvider();
			try
			{
				// If setting the level throws, the exception is swallowed and the provider keeps
				// its default level.
				sp.TypeFilterLevel = TypeFilterLevel.Full; 
			}
			catch
			{
			}
			return sp;		
		}
	}

}
