/*
 * Declares the contract shared by menus and menu items: adding, removing, clearing, listing,
 * counting and sorting child IMenuItem entries, creating new items, a popup event with a settable
 * sender, and a ParentForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.UI
{

    public interface IMenuItemContainer
    {
        /// <summary>
        /// Returns an IMenuItem rather than void, so callers get an item back from each add.
        /// </summary>
        IMenuItem AddMenuItem(IMenuItem menuItem);
        void RemoveMenuItem(IMenuItem menuItem);
        void Clear();
        IList<IMenuItem> GetMenuItems();

        bool HasChildren();
        int Count { get; }

        event EventHandler PopupEvent;
        object PopupEventSender { get; set; }

        IMenuItem NewMenuItem(String name);

        /// <summary>
        /// The full NewMenuItem overload sets the display text, image id, merge order and click
        /// handler at creation.
        /// </summary>
        IMenuItem NewMenuItem(String name, ResourceString text, int imageId, int mergeOrder, EventHandler clickEvent);
        
        Form ParentForm { get; }

        void Sort();
        /// <summary>
        /// Sort without arguments pairs with this comparer overload; IMenuItem itself implements
        /// IComparer&lt;IMenuItem&gt;, so an item can serve as the comparer.
        /// </summary>
        void Sort(IComparer<IMenuItem> comparer);


    }
}
