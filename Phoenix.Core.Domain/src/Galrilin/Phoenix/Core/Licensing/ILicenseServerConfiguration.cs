using System.Net;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// Indicates if the license server of record is a local server or
	/// a network license server.
	/// </summary>
	public enum ServerType { Local = 0, Remote = 1 };

	/// <summary>
	/// An interface for a class that handles the encapsulates the notion of an
	/// individual license server configuration entry.  
	/// </summary>
	public interface ILicenseServerConfiguration : IModifiable
	{
		/// <summary>
		/// The string caption that will be shown to the user in the application when
		/// describing the license server.
		/// </summary>
		string DisplayCaption { get; }

		/// <summary>
		/// License servers can be disabled if they are not available or network configuration
		/// indicates that they should be not be used at present.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// If the defined license server is already configured on the computer (i.e. it was defined in a config file provisioned
		/// to the machine by another application or by a system administrator), and the current configuration being used by
		/// Phoenix is modified in any way, that modified configuration will be saved into the user profile and to the file system.
		/// </summary>
		void Save();

		/// <summary>
		/// Indicates if the server is a local server or a remote server.
		/// </summary>
		ServerType Type { get; set; }

		/// <summary>
		/// True if the license service is being defined by a user through the UI, false if the server is defined in
		/// some other way that the user is not aware of (i.e. in a config file)
		/// </summary>
		bool UserDefined { get; set; }

		/// <summary>
		/// The network address of the machine hosting the license server.  This value
		/// can be either local (127.0.0.1, 0.0.0.0) or a remote network address of the
		/// form OctetReadOnly.OctetReadOnly.OctetReadOnly.OctetReadOnly,PortNumber, 
		/// e.g. 192.168.101.1,27000.
		/// </summary>
		IPAddress IPAddress { get; }

		/// <summary>
		/// The directory to the license.dat files to be enabled for this server.
		/// </summary>
		string LicensePath { get; set; }

		/// <summary>
		/// Used to determine if the license server can be connected to at the network 
		/// address provided.
		/// </summary>
		/// <returns></returns>
		bool IsConnected();
	}
}
