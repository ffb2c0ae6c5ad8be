using System.Collections.Generic;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// This class holds the lattice information for a plot (independent of plot definition).
    /// </summary>
    public interface ILatticeInfo : IModifiable
    {
        /// <summary>
        /// Gets and sets the number of rows to use when lattice pages view is opened.
        /// </summary>
        int Rows { get; set; }

        /// <summary>
        /// Gets and sets the number of columns to use when lattice pages view is opened.
        /// </summary>
        int Columns { get; set; }

        /// <summary>
        /// Gets and sets whether to bind lattice row and column dimensions to data on changes in datasources.
        /// </summary>
        bool BindDimensionsToData { get; set; }

        /// <summary>
        /// Gets and sets whether to remove lattice rows and columns that have no graphs from view.
        /// Only applies to the custom ppf viewer, not viewlet.
        /// </summary>
        bool CollapseSparseLatticing { get; set; }

        /// <summary>
        /// Gets and sets the worksheet from which the latticing information was derived.
        /// This is the worksheet from the first graph definition in a plot definition
        /// </summary>
        IWorksheet Worksheet { get; set; }

        /// <summary>
        /// Gets and sets the variable context to control titles.
        /// </summary>
        string TitleVariable { get; set; }

        /// <summary>
        /// Gets and sets whether to check lattice titles every time plot is regenerated .
        /// </summary>
        bool PerformTitleLatticeCheck { get; set; }

        /// <summary>
        /// Gets and sets the list of variables used to determine lattice row titles.
        /// </summary>

        List<string> LatticeTitleRowVariables { get; set; }

        /// <summary>
        /// Gets and sets the list of variables used to determine lattice column titles.
        /// </summary>

        List<string> LatticeTitleColumnVariables { get; set; }

        /// <summary>
        /// Gets and sets the list of variables used to determine lattice page titles.
        /// </summary>
        List<string> LatticeTitlePageVariables { get; set; }

        /// <summary>
        /// Gets and sets the source of the data for the datasource identifier.
        /// </summary>
        DatasourceType DatasourceType { get; set; }

        /// <summary>
        /// Gets and sets the datasource result to use for datasource validation.
        /// This is used when the datasource isn't an executable.
        /// </summary>
        IDatasourceResultId DatasourceResultId { get; set; }

        /// <summary>
        /// Gets and sets the identifier for the datasource this is linked to.
        /// This is used for data validation.
        /// </summary>
        string DatasourceIdentifier { get; set; }


        /// <summary>
        /// This event is used to notify when any of the fields in the plot is changed.
        /// </summary>
        event System.EventHandler LatticeParamterChanged;
        /// <summary>
        /// TRUE if we should ignore the sheet with title driving variable 
        /// while creating lattice dimensions.
        /// </summary>
        bool IgnoreLatticeTitleSheet { get; set; }
    }

    /// <summary>
    /// Interface for any object that has lattice information
    /// </summary>
    public interface ILatticeInfoProvider
    {
        /// <summary>
        /// Lattice settings (rows, columns and title variables) owned by a plot or a plot
        /// definition.
        /// </summary>
        ILatticeInfo LatticeInfo { get; }
    }
}
