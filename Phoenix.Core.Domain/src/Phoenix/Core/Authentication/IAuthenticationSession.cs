using System.Threading.Tasks;
using System.ComponentModel;

namespace Phoenix.Core.Authentication
{
  /// <summary>
  /// Login state plus parental PIN controls. It raises property change events.
  /// </summary>
  public interface IAuthenticationSession : INotifyPropertyChanged
  {
    // Gets a value indicating whether a parental pin has been set
    bool IsParentalControlSet { get; }
    // Gets a value indicating whether parental controls are enabled
    bool IsParentalControlEnabled { get; }
    // Gets the parental classification level
    ClassificationCategory ParentalLevel { get; }

    // Gets the device that owns the login
    IDeviceInfo CurrentDevice();

    // Resets the parental pin if entitled
    Task<IFlowReceipt> ResetParentalPin();
    // Sets the parental pin
    Task<IFlowReceipt> SetParentalPin(string pin);
    // Sets the parental classification level
    Task<IFlowReceipt> SetParentalLevel(ClassificationCategory level);

    /// <summary>
    /// While this is true, PinLockoutMinutesRemaining gives the wait and PinAttemptsRemaining
    /// counts down.
    /// </summary>
    bool IsPinLocked();
    int PinLockoutMinutesRemaining { get; }
    int PinAttemptsRemaining { get; }
    /// <summary>
    /// Result comes back as a flow receipt rather than a bool.
    /// </summary>
    Task<IFlowReceipt> VerifyPin(string pin);

    /// <summary>
    /// Indicates whether a valid user is logged in
    /// </summary>
    bool IsAuthenticated { get; }

    /// <summary>
    ///   Gets the EntitlementStateHash.  Assigned anew after each successful login
    /// </summary>
    string EntitlementStateHash { get; }

    /// <summary>
    /// The provider used for the current login.
    /// </summary>
    IAuthenticationProvider Provider { get; }

    Task<IFlowReceipt> Login(IAuthenticationCredentials credentials);
    /// <summary>
    /// forceMessages and suppressMessages both default to false and are opposite requests.
    /// </summary>
    Task<IFlowReceipt> LoginRenew(bool forceMessages = false, bool suppressMessages = false);
    Task RunLoginRenewalAsync();
    Task<bool> Logout();

    Task<IFlowReceipt> DeviceKickoff(IDeviceInfo device);

    /// <summary>
    /// Synchronous, unlike the other session calls.
    /// </summary>
    void Restore();
  }

  /// <summary>
  /// A device linked to the account.
  /// </summary>
  public interface IDeviceInfo
  {
    /// <summary>
    /// Marks a static device.
    /// </summary>
    bool IsStaticDevice { get; }
    // Gets the Device Nickname
    string DeviceNickname { get; }
    // Gets the Device Id
    string DeviceId { get; }
    // Gets a value indicating whether the device owns the login
    bool IsLoggedIn { get; }
    // Gets a value indicating whether the device is also used by the primaryAccount
    bool IsUsedByPrimaryAccount { get; }
    // Gets a value indicating whether the device is the current device
    bool self { get; }
  }
}
