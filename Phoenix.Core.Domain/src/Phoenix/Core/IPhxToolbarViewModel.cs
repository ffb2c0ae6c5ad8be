/*
 * Phoenix view model that also carries a settable list of toolbar menu items.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxToolbarViewModel : IPhxViewModel, IMvxViewModel
    {
        List<MenuItem> ToolBarMenuItems { get; set; }
    }
}
