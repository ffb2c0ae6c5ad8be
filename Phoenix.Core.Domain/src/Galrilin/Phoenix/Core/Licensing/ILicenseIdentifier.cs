namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// An interface for a class that is used to uniquely identify a license.  This set
	/// of properties is indended to be readonly, and is taken from the datasource
	/// </summary>
	public interface ILicenseIdentifier
	{
		/// <summary>
		/// license hash (forced acquisition)
		/// </summary>
		string LicenseHash { get; }

		/// <summary>
		/// license name (forced acquisition)
		/// </summary>
		string LicenseName { get; }

		/// <summary>
		/// license server in route (forced acquisition)
		/// </summary>
		string LicenseServer { get; }

		/// <summary>
		/// license version (forced acquisition)
		/// </summary>
		string LicenseVersion { get; }
	}
}
