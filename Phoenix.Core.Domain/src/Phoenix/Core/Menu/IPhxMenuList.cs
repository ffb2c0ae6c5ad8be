/*
 * Holds a list of menu definitions.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Menu;

public interface IPhxMenuList
{
    List<IPhxMenuDefinition> Items { get; }
}
