using System;

namespace needle.Services.soab.RequestQueue
{
	/// <summary>The request queue changed. The services system is off, so nothing raises it.</summary>
	public class RequestQueueUpdatedEventArgs : EventArgs
	{
	}
}

namespace needle.Services.soab.Connectivity
{
	/// <summary>The connection state changed. The services system is off, so nothing raises it.</summary>
	public class ConnectionStateChangedEventArgs : EventArgs
	{
	}
}
