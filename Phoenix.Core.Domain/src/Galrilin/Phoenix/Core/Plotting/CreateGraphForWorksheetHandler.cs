/*
 * Callback that receives the worksheet a graph is to be created for.
 */
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Plotting
{
  public delegate void CreateGraphForWorksheetHandler(IWorksheet worksheet);
}
