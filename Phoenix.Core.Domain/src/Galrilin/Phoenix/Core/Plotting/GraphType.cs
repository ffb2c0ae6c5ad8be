/*
 * Kinds of graph, with implicit values counting up from XY at 0 in declaration order.
 */
namespace Galrilin.Phoenix.Core.Plotting
{
  public enum GraphType
  {
    XY,
    Scatter,
    Box,
    Histogram,
    Bar,
    ScatterMatrix,
    QQ,
    Column,
    CategoricalX,
    Shaded,
  }
}
