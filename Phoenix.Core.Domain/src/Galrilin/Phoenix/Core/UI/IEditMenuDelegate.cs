/*
 * Declares the edit actions behind an edit menu. Paste, Copy, Cut and Freeze return bool; Undo,
 * Redo, the insert calls and Delete return nothing.
 */
namespace Galrilin.Phoenix.Core.UI
{
    public interface IEditMenuDelegate
    {
        void UpdateMenuItemsAvailability(IEditMenu menu);
        void Undo();
        void Redo();
        bool Paste();
        bool Copy();
        bool Cut();
        bool Freeze();
        void InsertRow();
        void InsertColumn();
        void Delete();
    }
}
