using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting.Specialized;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines the interface for the plotting service.
	/// </summary>
	public interface IPlottingService : IService
	{

		/// <summary>
		/// Creates a new plot with default definition.
		/// </summary>
		/// <returns>
		/// An instance of <see cref="IPlot"/>.
		/// </returns>
		IPlot CreatePlot();

		/// <summary>
		/// Creates a new plot.
		/// </summary>
		/// <param name="plotDefinitionBase">The plot definition to use.</param>
		/// <returns>An  instance of <see cref="IPlotBase"/>.</returns>
		IPlotBase CreatePlot(IPlotDefinitionBase plotDefinitionBase);

		/// <summary>
		/// Creates multiple plots from definitions with excluded plot definitions.
		/// </summary>
		IList<IPlotBase> CreatePlots(IList<IPlotDefinitionBase> plotBaseDefinitions);

		/// <summary>
		/// Creates a new plot using the newly supplied operaitonal object.
		/// </summary>
		/// <param name="plotDefinitionBase">The plot definition to use.</param>
		/// <param name="operationalObject">The associated operational object.</param>
		/// <returns>
		/// An instance of <see cref="IPlotBase"/>.
		/// </returns>
		IPlotBase CreatePlot(IPlotDefinitionBase plotDefinitionBase, OperationalObjectBase operationalObject);

		/// <summary>
		/// Creates a new plot using the newly supplied operaitonal object.
		/// </summary>
		/// <param name="plotDefinitions">The list of plot definitions to use.</param>
		/// <param name="operationalObject">The associated operational object.</param>
		/// <returns>A list of plot objects.</returns>
		IList<IPlotBase> CreatePlots(IList<IPlotDefinitionBase> plotDefinitions, OperationalObjectBase operationalObject);

		/// <summary>
		/// Sets the IPlotBase object with the plot settings from the specified operational object.
		/// </summary>
		/// <param name="plotBase">The IPlotBase object.</param>
		/// <param name="operationalObject">The executable.</param>
		void SetPlotSettingsFromExecutable(IPlotBase plotBase, OperationalObjectBase operationalObject);

		/// <summary>
		/// Updates a plot definition's graph from a plot.
		/// </summary>
		void UpdatePlotDefinition(IPlotBase plotBase);
		
		/// <summary>
		/// Create a new plot definition.
		/// </summary>
		/// <returns>An <see cref="IPlotDefinition"/> instance.</returns>
		IPlotDefinition CreatePlotDefinition();

		/// <summary>
		/// Create a new plot definition with attaching a plot to the existing graph
		/// </summary>
		/// <returns>An <see cref="IPlotDefinition"/> instance.</returns>
		IPlotDefinition CreatePlotDefinition(Guid definitionId);

		/// <summary>
		/// Creates a scatter plot matrix plot definition.
		/// </summary>
		IScatterPlotMatrixDefinition CreateScatterPlotMatrixDefinition();

		/// <summary>
		/// Creates a scatter plot matrix plot definition attaching a plot to the existing graph
		/// </summary>
		IScatterPlotMatrixDefinition CreateScatterPlotMatrixDefinition(Guid definitionId);

		/// <summary>
		/// Creates a scatter plot matrix plot.
		/// </summary>
		IScatterPlotMatrix CreateScatterPlotMatrix();

		/// <summary>
		/// Inidicates if the specified type supports plotting.
		/// </summary>
		bool DoesTypeSupportPlotting(Type type);

		/// <summary>
		/// Gets the list of plot definitions.
		/// </summary>
		IPlotDefinitionBase[] GetPlotDefinitions(Type type, IObject referenceObject);

		/// <summary>
		/// Gets the default excluded plot definitions for a type or value.
		/// </summary>
		IPlotDefinitionBase[] GetDefaultExcludedPlotDefinitions(Type type);

		/// <summary>
		/// Gets the default excluded plot definitions for a type from a reference object's type.
		/// </summary>
		IPlotDefinitionBase[] GetDefaultExcludedPlotDefinitions(Type type, IObject referenceObject);

		/// <summary>
		/// Sets the excluded plot definitions for a type.
		/// </summary>
		void SetDefaultExcludedPlotDefinitions(Type type, IList<IPlotDefinitionBase> excludedDefinitions);

		/// <summary>
		/// Gets or sets the directory path for plot system definitions.
		/// </summary>
		string SystemPlotDefinitionDirectory { get; set; }
		
	}
}
