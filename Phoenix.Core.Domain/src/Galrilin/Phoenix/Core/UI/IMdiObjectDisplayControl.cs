/*
 * Specialises IDisplayControlProvider for any object type. It adds lists of its own toolbars and
 * menus, a reference to an IMdiDisplayControlFactory, and a StateChangedEventArgs event.
 */
using System;
using System.Collections.Generic;

using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IMdiObjectDisplayControl : IDisplayControlProvider<object>
    {
        IList<IToolbar> GetToolbars();
        IList<IMenu> GetMenus();
        IMdiDisplayControlFactory Factory { get; }
        event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
