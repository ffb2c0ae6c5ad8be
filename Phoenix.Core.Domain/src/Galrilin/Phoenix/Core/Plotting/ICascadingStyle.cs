/*
 * Base for styles that have a ParentStyle of type T. GetCascadingValue reads a property by name
 * and SetCustomProperty sets one. An event lets handlers take part when a plot configuration
 * default is calculated.
 */
using Galrilin.Phoenix.Core.Objects;
using System;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface ICascadingStyle<T> : IStyleBase, IModifiable where T : IStyleBase
  {
    T ParentStyle { get; set; }

    V GetCascadingValue<V>(string propertyName);

    void SetCustomProperty<V>(string propertyName, V value);

    event EventHandler<DefaultPlotConfigurationPropertyCalculatingEventArgs> DefaultPlotConfigurationPropertyCalculating;
  }
}
