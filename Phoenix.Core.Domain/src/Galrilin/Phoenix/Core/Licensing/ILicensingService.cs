using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// An inteface for a class that provides access to the Phoenix licensing system.
	/// </summary>
	public interface ILicensingService : IService
	{
		/// <summary>
		/// Gets a collection of all the licenses that have been acquired for this session.
		/// </summary>
		/// <returns></returns>
		IList<ILicense> GetAcquiredLicenses();

        /// <summary>
        /// Gets a collection of all the licenses read from the Registry related to this Phoenix installation.
        /// </summary>
        /// <returns></returns>
        IList<ILicense> GetAllLicenses();

		/// <summary>
		/// Gets a Product Catalog that can be used to check the licensing for specific products by text key.
		/// </summary>
		/// <returns></returns>
		IDictionary<string, IProduct> GetProductCatalog();

		/// <summary>
		/// Based on the available/configured license servers, examines the license claim and
		/// determines if the value has been licensed.
		/// </summary>
		/// <param name="pluginCode">An Phoenix internal key that refers to a product available for licensing.</param>
		/// <returns></returns>
		bool IsLicensed(ulong pluginCode);

		/// <summary>
		/// Used to determine whether the application has been run i the read-only version.
		/// </summary>
		/// <returns></returns>
		bool IsReadonlyMode();

		/// <summary>
		/// A method used by each Phoenix service to check its license name against the licensed product collection.
		/// </summary>
		/// <param name="serviceLicenseName"></param>
		void SetServiceLicenseName(string serviceLicenseName);

		/// <summary>
		/// Attempts a login through the license manager to obtain any license features that apply 
		/// </summary>
		/// <returns></returns>
		Task Login(CancellationToken cToken);

		/// <summary>
		/// Methods for releasing any checked-out licenses on shutdown.
		/// </summary>
		void Logout();

		/// <summary>
		/// Requested by UI, causes licensing service to fire a Refresh event so UI knows to
		/// change what is displays and potentially notify the user of changes in licensing.
		/// </summary>
		Task RefreshLicenses();

		/// <summary>
		/// Method to return the path of the current local licensing file
		/// </summary>
		string GetPathToLocalLicense();

		/// <summary>
		/// Compares the given license with the license currently in use and returns an integer
		/// result. Callers should rely only on the results the implementation defines.
		/// </summary>
		int CheckAgainstCurrentLicense(ILicense license);

        /// <summary>
        /// Builds one string that describes the acquired licenses due to expire within the next
        /// thirty days. The window is fixed by this member and cannot be set by the caller.
        /// </summary>
        string GetLicensesExpiringIn30Days();

		/// <summary>
		/// Checks new License claim against old Identity and returns if application restart is required or not.
		/// </summary>
		/// <param name="oldLicenseClaim">Old License Claim.</param>
		/// <param name="newLicenseClaim">new License Claim.</param>
		/// <returns>True if restart is needed else false.</returns>
		bool NewLicenseRequiresRestart(string oldLicenseClaim, string newLicenseClaim);

		/// <summary>
		/// Gets the licenses contained in the given license claim.
		/// </summary>
		/// <param name="licenseClaim">License Claim.</param>
		/// <returns></returns>
		List<string> GetLicensesFromClaim(string licenseClaim);

		/// <summary>
		/// Fires when a license has been acquired.
		/// </summary>
		event System.EventHandler<LicenseEventArgs> LicenseAcquired;

		/// <summary>
		/// Fires when a license has been released by Phoenix back to the license server
		/// </summary>
		event System.EventHandler<LicenseEventArgs> LicenseReleased;

        /// <summary>
        /// Lets callers raise the unlicensed notification on request. Handlers of UnlicensedAlert
        /// should therefore expect that event outside RefreshLicenses as well.
        /// </summary>
        void RaiseUnlicensed();

        /// <summary>
        /// Fires when the service is started and all of the boiler plate is complete so interested parties know they can ask this service things
        /// </summary>
        event System.EventHandler<System.EventArgs> LicenseServiceStarted;
        
		/// <summary>
		/// Fires when the in-memory license data is replaced by data from the local license server following a refresh.
		/// </summary>
		event System.EventHandler<System.EventArgs> LicenseUpdated;

        /// <summary>
        /// Fires immediately following RefreshLicenses() if the selected license has become invalid
        /// </summary>
        event System.EventHandler<System.EventArgs> UnlicensedAlert;

        /// <summary>
        /// When the expiration near count is changed, this method is called to update the license label display caption
        /// </summary>
        ILicense UpdateLicenseInformation(ILicense license);

		/// <summary>
		/// Gets the master license claim in bit format along with the version without Zeroes.
		/// </summary>
		/// <returns>Gets the License claim in bits.</returns>
		string GetMasterLicenseBitSequenceAsString();

		/// <summary>
		/// Gets the highest Licensed Application Name from the Acquired License List.
		/// </summary>
		/// <returns></returns>
		string GetHighestLicensedApplicationName();

		/// <summary>
		/// Gets List of licensed ToolKits from the Acquired License List.
		/// </summary>
		/// <returns></returns>
		IList<string> GetLicensedToolkits();

		/// <summary>
		/// Gets List of licensed ToolKits without version from the Acquired license List.
		/// </summary>
		/// <returns></returns>
		IList<string> GetLicensedToolkitsNoVersion();

		/// <summary>
		/// Returns the name of the tool based on the given license code.
		/// </summary>
		/// <param name="licenseCode"></param>
		/// <returns></returns>
		string GetLicensedToolName(ulong licenseCode);

		/// <summary>
		/// Returns the name of the tool, without version, given a license code.
		/// </summary>
		/// <param name="licenseCode"></param>
		/// <returns></returns>
		string GetLicensedToolNameNoVersion(ulong licenseCode);

		/// <summary>
		/// Determines if the node license being used should be released when the remote terminal services session is exited.
		/// Default behavior is to have the query locked (having this property be true).
		/// </summary>
		bool EnableNodeLicenseOnTerminalSession { get; set; }

		/// <summary>
		/// When True, default application framework license checks are made. This a calculated property.
		/// </summary>
		bool CheckForFrameworkLicense { get; }

        /// <summary>
        /// Fills and returns the collection of licensed products to display. It takes an existing
        /// collection and a list of names that limits what is shown, and returns an
        /// ObservableCollection so that bound Windows Forms or data-binding views pick up the
        /// changes.
        /// </summary>
        ObservableCollection<LicensedProduct> GetCollection(ObservableCollection<LicensedProduct> licensedProducts, List<string> displayList);
    }
}
