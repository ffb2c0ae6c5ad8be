#region Namespaces

#endregion

// ReSharper disable CheckNamespace
namespace Galrilin.Phoenix.Core.Jobs.Configuration
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// The direction of a channel.
	/// </summary>
	internal enum ChannelDirectionType
	{
		/// <summary>
		/// Directions a channel can take.
		/// </summary>
		In,
		/// <summary>
		/// Directions a channel can take.
		/// </summary>
		Out
	}

	/// <summary>
	/// The transport protocol of a channel.
	/// </summary>
	internal enum ChannelProtocolType
	{
		/// <summary>
		/// Supported protocols.
		/// </summary>
		Tcp,
		/// <summary>
		/// Supported protocols.
		/// </summary>
		Http
	}
}
