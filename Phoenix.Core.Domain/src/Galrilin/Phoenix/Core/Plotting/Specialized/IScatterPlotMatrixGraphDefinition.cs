using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Serialization;

namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	/// <summary>
	/// Definition of a scatter plot matrix graph: the data source it reads, its regression and
	/// error bar settings, and the variable contexts used for lattice pages and point labels.
	/// </summary>
	public interface IScatterPlotMatrixGraphDefinition : ISingleColumnGraphDefinition, ISerializableObject, IRegressionDefinitionProvider, IErrorBarGraphDefinitionProvider
	{
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="DatasourceType"/>.
		/// </summary>
		DatasourceType DatasourceType { get; set; }

		/// <summary>
		/// Gets or sets the Datasource Identifier. This is the Id of the DataTable or Table
		/// </summary>
		string DatasourceIdentifier { get; set; }

		/// <summary>
		/// Indicates if this definition is valid.
		/// </summary>
		bool IsValid();


		/// <summary>
		/// Style for the graph this definition describes.
		/// </summary>
		IScatterPlotMatrixGraphStyle Style { get; }


		/// <summary>
		/// Merge Contexts When No Data
		/// </summary>
		bool UseCarryOverForLatticePages { get; set; }

		/// <summary>
		/// When true, lattice pages are handled as a context.
		/// </summary>
		bool TreatLatticePageAsContext { get; set; }

		/// <summary>
		/// The variable Name of the Variable Contexts. Note - LatticePageVariableContexts also refers to PanelVariableContext
		/// </summary>
		GenericCollection<string> LatticePageVariableContexts { get; set; }

		/// <summary>
		/// When true, this definition is a system definition.
		/// </summary>
		bool IsSystemDefinition { get; set; }

		/// <summary>
		/// Variable context used to label data points.
		/// </summary>
		string DataPointLabelVariableContext { get; set; }

		/// <summary>
		/// When true, the data point label is taken from a context.
		/// </summary>
		bool DataPointLabelIsContext { get; set; }

	}
}
