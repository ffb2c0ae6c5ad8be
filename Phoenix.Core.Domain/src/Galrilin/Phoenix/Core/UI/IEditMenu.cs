/*
 * Declares an edit menu whose individual item enable switches and freeze state are set from
 * outside. It holds an IEditMenuDelegate, and that delegate's UpdateMenuItemsAvailability receives
 * an IEditMenu, so each side refers to the other.
 */
namespace Galrilin.Phoenix.Core.UI
{
    public interface IEditMenu
    {
        IEditMenuDelegate EditMenuDelegate { get; set; }

        void DisableAllMenuItems();
        void EnableAllMenuItems();
        void SetCopyItemEnabled(bool enabled);
        void SetCutItemEnabled(bool enabled);
        void SetPasteItemEnabled(bool enabled);
        void SetUndoItemEnabled(bool enabled);
        void SetRedoItemEnabled(bool enabled);        
        void SetFreezeItemEnabled(bool enabled);
        void SetFreezeItemFrozen(bool frozen);
    }
}
