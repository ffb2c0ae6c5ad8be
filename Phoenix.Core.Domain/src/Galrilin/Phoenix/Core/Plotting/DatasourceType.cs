/*
 * Kinds of plot data source: a datasource parameter, a datasource result or a worksheet.
 */
namespace Galrilin.Phoenix.Core.Plotting
{
  public enum DatasourceType
  {
    DatasourceParameter,
    DatasourceResult,
    Worksheet,
  }
}
