/*
 * Text annotation placed at X and Y coordinates, with a style, a selection flag and modification
 * tracking.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IAnnotation : IModifiable
  {
    bool Selected { get; set; }

    IAnnotationStyle Style { get; }

    string Text { get; set; }

    double X { get; set; }

    double Y { get; set; }

    void ApplySettings();

    /// <summary>
    /// Takes the Charting IAnnotation, a different type with the same name. The argument defaults
    /// to null.
    /// </summary>
    void SetRenderedChartObjects(IEnumerable<Galrilin.Phoenix.Core.Charting.IAnnotation> objects = null);
  }
}
