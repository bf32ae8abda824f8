using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Wraps the standard binary server formatter provider and forwards every member to it. Only
	/// the sink it creates is wrapped, in BinaryServerFormatterThreadSink.
	/// </summary>
	internal class BinaryServerFormatterThreadSinkProvider : IServerChannelSinkProvider
	{
		public BinaryServerFormatterThreadSinkProvider()
		{
			m_binaryProvider = new BinaryServerFormatterSinkProvider();
		}

		public BinaryServerFormatterThreadSinkProvider(IDictionary properties, ICollection providerData)
		{
			m_binaryProvider = new BinaryServerFormatterSinkProvider(properties, providerData);
		}

		// members
		private BinaryServerFormatterSinkProvider m_binaryProvider = null;

		#region IServerChannelSinkProvider Members
		/// <summary>
		/// The chain link lives on the wrapped provider, so the next provider is the one the inner
		/// provider would use.
		/// </summary>
		public IServerChannelSinkProvider Next
		{
			get
			{
				return m_binaryProvider.Next;
			}
			set
			{
				m_binaryProvider.Next = value;
			}
		}

		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			IServerChannelSink sink = m_binaryProvider.CreateSink(channel);

			// The inner binary sink still does the formatting. The channel receives only the
			// wrapper around it.
			return new BinaryServerFormatterThreadSink(sink);
		}

		public void GetChannelData(IChannelDataStore channelData)
		{
			m_binaryProvider.GetChannelData(channelData);
		}		

		/// <summary>
		/// Gets or sets the load data and deserialize objects received from a client and transferred to the server.
		/// </summary>
		/// <value>
		///  One of the <see cref="TypeFilterLevel"/> values. The default value is <see cref="TypeFilterLevel.Low"/>, which means that only remote-calls are loaded for nonsimple object types. 
		/// </value>
		///<remarks>For more information <see cref="BinaryServerFormatterSinkProvider.TypeFilterLevel"/>.</remarks>
		[ComVisible(false)]
		public TypeFilterLevel TypeFilterLevel
		{
			get { return m_binaryProvider.TypeFilterLevel;	}
			set { m_binaryProvider.TypeFilterLevel = value;	}
	
		}	

		#endregion
	}
}
