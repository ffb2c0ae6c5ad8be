/*
 * Declares one menu entry that is also a container for child items. It is comparable both
 * generically and non-generically, and as an IComparer it can compare two items. It carries text,
 * name, id, image, merge order, shortcut, option group, separator, enabled, visible and checked
 * flags, a tag and a tooltip. It also holds references to its parent menu and parent item, a
 * settable click handler, and the Windows Forms ToolStripMenuItem it exposes.
 */
using System;
using System.Collections.Generic;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IMenuItem : IMenuItemContainer, IComparable, IComparer<IMenuItem>, IComparable<IMenuItem>, IDisposable
    {
        ResourceString Text
        {
            get;
            set;
        }


        string Name
        {
            get;
            set;
        }

        string Id
        {
            get;
        }

        int ImageId
        {
            get;
            set;
        }

        int MergeOrder
        {
            get;
            set;
        }


        System.Windows.Forms.Keys Shortcut
        {
            get;
            set;
        }

        bool RequiresSeparator
        {
            get;
            set;
        }

        bool Enabled
        {
            get;
            set;
        }

        bool Visible
        {
            get;
            set;
        }

        bool Checked
        {
            get;
            set;
        }

        object Tag
        {
            get;
            set;
        }

        ResourceString Tooltip { get; set; }

        string OptionGroup
        {
            get;
            set;
        }

        IMenu ParentMenu { get; set; }

        IMenuItem ParentMenuItem { get; set; }

        EventHandler ClickEvent { get; set; }

        IMenuItem Clone();

        /// <summary>
        /// Takes any IMenuItemContainer, so the target can be a menu or another menu item, since
        /// both interfaces extend it.
        /// </summary>
        void Merge(IMenuItemContainer target);

        System.Windows.Forms.ToolStripMenuItem MenuButton { get; }
    }
}
