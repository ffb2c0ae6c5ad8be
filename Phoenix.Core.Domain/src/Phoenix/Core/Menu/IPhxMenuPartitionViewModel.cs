/*
 * Object list view model for a menu partition that is also an IPhxDoubleBuffer and has a render
 * mode.
 */
using Phoenix.Core.Carousels;

namespace Phoenix.Core.Menu;

public interface IPhxMenuPartitionViewModel : IPhxObjectListViewModel, IPhxDoubleBuffer
{
    PhxMenuPartitionRenderMode RenderMode { get; }
}
