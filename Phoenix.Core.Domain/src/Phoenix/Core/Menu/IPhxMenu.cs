using System.Collections.Generic;

namespace Phoenix.Core.Menu;

/// <summary>
/// Interface which defines the behavioural components of a menu
/// </summary>
public interface IPhxMenu
{
    /// <summary>
    /// Menu made of typed partitions; Set and Get look a partition up by its type.
    /// </summary>
    List<IPhxMenuPartition> Partitions { get; }

    void SetPartition(PhxMenuPartitionType type, IPhxMenuPartition partition);

    IPhxMenuPartition GetPartition(PhxMenuPartitionType type);
}
