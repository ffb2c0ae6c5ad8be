/*
 * List item view model carrying a settable ItemIndex.
 */
namespace Phoenix.Core.Carousels;

public interface IPhxObjectListItemViewModel
{
    int ItemIndex { get; set; }
}
