using System.Collections.Generic;

namespace Phoenix.Core.Authentication;

/// <summary>
/// Represents the result of an operation to obtain a list of <see cref="IDeviceInfo"/> instances fromam
/// authentication session. If the operation failed, the ReturnCode will be non-zero, and the <see cref="Devices"/>
/// result will be null. If the operation succeeded, the ReturnCode will be zero, and the <see cref="Devices"/> result will contain a non-null
/// list of device instances obtains from the response.
/// </summary>
public interface IPhxDeviceKickoffResult : IResult
{
    /// <summary>
    /// Gets the device.
    /// </summary>
    /// <value>The device.</value>
    List<IDeviceInfo> Devices { get; }

    /// <summary>
    /// Slots left after the kickoff; compare with Devices when deciding which device to remove.
    /// </summary>
    int RemainingRegistrations { get; }

    string OperationType { get; }

    string OperationMessage { get; }
}
