/*
 * Selects whether ECG charts are laid out as a list or a grid.
 */
namespace Phoenix.UI.Components.Curves.ECG.Interfaces
{
    public enum EGraphicsMode
    {
        LIST = 0,
        GRID = 1,
    }
}
