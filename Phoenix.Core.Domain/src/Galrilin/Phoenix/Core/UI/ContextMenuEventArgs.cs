/*
 * Carries the context menu about to be shown, so handlers can replace it or suppress it.
 */
using System;

namespace Galrilin.Phoenix.Core.UI
{
    public class ContextMenuEventArgs : EventArgs
    {
        #region Private Fields

        private IMenu contextMenu;
        private bool showContextMenu = true;

        #endregion

        #region Constructor

        public ContextMenuEventArgs(IMenu contextMenu)
        {
            this.contextMenu = contextMenu;
        }

        #endregion

        #region Public Properties

        public IMenu ContextMenu
        {
            get
            {
                return contextMenu;
            }
            set
            {
                contextMenu = value;
            }
        }

        public bool ShowContextMenu
        {
            get
            {
                // Reads true only when showing is allowed and the menu has at least one item, so
                // setting true on an empty menu still reads false. Reading it needs a non-null
                // ContextMenu.
                return showContextMenu && contextMenu.GetMenuItems().Count > 0;
            }
            set
            {
                showContextMenu = value;
            }
        }

        #endregion

    }
}
