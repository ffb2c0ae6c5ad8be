/*
 * A graph style contract. Its implementer is handed the list of chart series that were drawn with
 * it.
 */
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	public interface IUnityLineStyle : IGraphStyleBase<IUnityLineStyle>
	{
		// ---------------------------------------------------------------------
		void SetRenderedChartObjects(IList<ISeries> series);		
	}
}
