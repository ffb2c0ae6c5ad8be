using System.Collections.Generic;
using Phoenix.Core.Permissions;

namespace Phoenix.Core
{
    /// <summary>
    /// Set the permission first. The education title, message and options are only used if a dialog
    /// has to be shown.
    /// </summary>
    public interface IPermissionFlowWorker : IFlowWorker
    {
        /// <summary>
        /// Pushes a permission request onto the worker
        /// </summary>
        /// <param name="permission">The permission request entity to perform the request</param>
        IPermissionFlowWorker WithPermission(IPhxPermission permission);

        /// <summary>
        /// Sets the dialog title if the worker needs to display a dialog window to request the permission. For example if it needs to show an education dialog.
        /// </summary>
        /// <param name="educationDialogTitle">The title of the dialog window to be displayed in cases that the permission needs to implement an education dialog</param>
        IPermissionFlowWorker WithEducationDialogTitle(IFormattedText educationDialogTitle);

        /// <summary>
        /// Sets the dialog message if the worker needs to display a dialog window to request the permission. For example if it needs to show an education dialog.
        /// </summary>
        /// <param name="educationDialogMessage">The message to be displayed in the dialog window in cases that the permission needs to implement an education dialog</param>
        IPermissionFlowWorker WithEducationDialogMessage(IFormattedText educationDialogMessage);

        /// <summary>
        /// Sets the dialog option list if the worker needs to display a dialog window to request the permission. For example if it needs to show an education dialog.
        /// </summary>
        /// <param name="options">The options list to be displayed in the dialog window in cases that the permission needs to implement an education dialog</param>
        IPermissionFlowWorker WithOptionList(List<IPromptOption> options);
    }
}
