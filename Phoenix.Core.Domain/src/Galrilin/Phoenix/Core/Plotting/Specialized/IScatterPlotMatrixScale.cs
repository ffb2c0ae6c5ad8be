/*
 * One scale of the matrix. It is identified by a string key, linked to its plot, and raises
 * property-change notifications.
 */
using System.ComponentModel;
using Galrilin.Phoenix.Core.Objects;


namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrixScale : IPlotScaleBase, IModifiable, INotifyPropertyChanged
	{
		string Key { get; set; }

		IScatterPlotMatrix Plot { get; }
	}
}
