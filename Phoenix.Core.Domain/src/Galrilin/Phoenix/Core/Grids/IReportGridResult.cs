/*
 * A result of an executable object that returns its report grid as a ReportGridObject.
 */
#region Namespaces
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.UI;
#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IReportGridResult : IResult
	{
		ReportGridObject GetReportGrid();
	}
}
