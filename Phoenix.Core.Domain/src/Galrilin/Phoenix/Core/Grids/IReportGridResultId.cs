/*
 * A result identifier that resolves to its report grid result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IReportGridResultId : IResultId
	{
		IReportGridResult GetReportGridResult();
	}
}
