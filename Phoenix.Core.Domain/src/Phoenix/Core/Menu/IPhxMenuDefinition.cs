using System;

namespace Phoenix.Core.Menu;

/// <summary>
/// Interface which defines the behavioural components of a menu definition.
/// </summary>
public interface IPhxMenuDefinition
{
    /// <summary>
    /// Where the menu content is loaded from.
    /// </summary>
    Uri Source { get; }

    MenuPresentationStyle PresentationStyle { get; }
}
