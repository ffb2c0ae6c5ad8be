/*
 * A typed menu partition holding its list of menu items.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Menu;

public interface IPhxMenuPartition
{
    PhxMenuPartitionType Type { get; }

    List<IPhxMenuItem> Items { get; }
}
