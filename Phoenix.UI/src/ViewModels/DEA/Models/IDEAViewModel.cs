using Phoenix.UI.Views.Components.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Phoenix.UI.ViewModels.DEA.Models
{
    /// <summary>
    /// A tab's data: the days with records, one date button per day and the main controls.
    /// DateTimes and ButtonControls share count and order.
    /// </summary>
    public interface IDEAViewModel<T> : IDisposable where T : UserControl
    {
        List<DateTime> DateTimes { get; set; }

        List<T> MainControls { get; set; }

        List<ButtonDateTimeComponent> ButtonControls { get; set; }
    }
}
