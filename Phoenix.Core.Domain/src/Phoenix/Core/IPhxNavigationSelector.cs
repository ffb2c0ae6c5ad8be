/*
 * Chooses a navigation path for a flow worker from a default path, and maps presentation types to
 * view-model types.
 */
using System;
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxNavigationSelector
    {
        string SelectNavigationPath(IFlowWorker worker, string defaultPath);

        Type ViewModelTypeForPresentationType(PhxNavigationPresentationType presentationType);
    }
}
