/*
 * Dialog flow that is given a list of devices, can lock selection, and exposes the device that was
 * selected.
 */
using System.Collections.Generic;
using Phoenix.Core.Authentication;
namespace Phoenix.Core
{
    public interface IDeviceReplaceFlowWorker : IDialogFlowWorker
    {
        IDeviceReplaceFlowWorker WithDeviceList(List<IDeviceInfo> devices);
        IDeviceReplaceFlowWorker WithSelectionLock(bool selectionLock);
        IDeviceInfo SelectedDevice { get; }
    }
}
