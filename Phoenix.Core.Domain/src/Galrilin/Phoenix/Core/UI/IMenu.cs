/*
 * Declares a disposable menu with a string Id that can be cloned, merged with a second menu into
 * an IMenu result, enabled or disabled, and queried for disposal.
 */
using System;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IMenu : IMenuItemContainer, IDisposable
    {
        string Id { get; }

        IMenu Clone();
        IMenu Merge(IMenu secondMenu);
        bool Enabled { get; set; }
        bool Disposed { get; }
    }
}
