/*
 * Device and platform facts: form factor, OS, device identity and model, connection and carrier,
 * firmware and security level, browser user agents and advertising data. It raises property-change
 * notifications plus separate events for connection-type and carrier changes. It also offers calls
 * to recheck the connection type, refresh the advertising id, and keep the device awake or restore
 * that state.
 */
using Phoenix.Core;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPlatformProperties : INotifyPropertyChanged
    {
        event EventHandler<OnConnectionTypeChangedEventArgs> onConnectionChanged;

        event EventHandler<OnCarrierChangedEventArgs> onCarrierChanged;

        FormFactor DeviceFormFactor { get; }

        OSEnvironment OS { get; }

        String OSVersion { get; }

        String DeviceID { get; }

        String DeviceType { get; }

        String DeviceModelNumber { get; }

        String DeviceClass { get; }

        String DeviceNickName { get; }

        String DeviceManufacturer { get; }

        ConnectionType ConnectionType { get; }

        String CarrierName { get; }

        String RssStatus { get; }

        Boolean HasValidDeviceId { get; }

        String DeviceMacAddress { get; }

        void TriggerBadWeather();

        /// <summary>
        /// goingToBackgound defaults to false, so most callers pass only stayAwake.
        /// </summary>
        void KeepDeviceAwake(Boolean stayAwake, Boolean goingToBackgound = false);

        void RestoreDeviceAwake();

        DeviceFlags DeviceFlags { get; }

        String Device { get; }

        String Firmware { get; }

        String Serial { get; }

        String SetupVersion { get; }

        void CheckAndUpdateConnectionType();

        String FirmwareEnvironment { get; }

        String SecurityLevel { get; }

        String BrowserUserAgent { get; }

        String AdvertisingID { get; }

        Boolean DoNotTrack { get; }

        Task UpdateAdvertisingID();
        String ReportableBrowserUserAgent { get; }
    }
}
