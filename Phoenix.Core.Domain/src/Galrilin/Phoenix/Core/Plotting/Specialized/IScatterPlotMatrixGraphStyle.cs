/*
 * A graph style for the matrix that adds error bar and diagonal label styles.
 */
using Galrilin.Phoenix.Core.Objects;


namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrixGraphStyle : IGraphStyleBase<IScatterPlotMatrixGraphStyle>
	{
		IErrorBarGraphStyle ErrorBarStyle { get; }

		IDiagonalLabelStyle DiagonalLabelStyle { get; }
	}
}
