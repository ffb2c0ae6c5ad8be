using System;
using Galrilin.Phoenix.Core.Collections;
namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Allows graph definitions to have latticing options
    /// </summary>
    public interface ILatticableGraphDefinition
    {
        /// <summary>
        /// Gets and sets the lattice row by variable contexts.
        /// </summary>
        GenericCollection<string> LatticeRowVariableContexts { get; set; }

        /// <summary>
        /// Gets and sets the lattice column by variable contexts.
        /// </summary>
        GenericCollection<string> LatticeColumnVariableContexts { get; set; }

        /// <summary>
        /// Gets and sets the lattice page by variable contexts.
        /// </summary>
        GenericCollection<string> LatticePageVariableContexts { get; set; }

        /// <summary>
        /// Flags if the carry over should be used to get the lattice rows or not.
        /// </summary>
        bool UseCarryOverForLatticeRows { get; set; }

        /// <summary>
        /// Flags if the carry over should be used to get the lattice columns or not.
        /// </summary>
        bool UseCarryOverForLatticeColumns { get; set; }

        /// <summary>
        /// Flags if the carry over should be used to get the lattice pages or not.
        /// </summary>
        bool UseCarryOverForLatticePages { get; set; }

        /// <summary>
        /// True if lattice row group is treated as Context.
        /// </summary>
        bool TreatLatticeRowAsContext { get; set; }

        /// <summary>
        /// True if lattice column group is treated as Context.
        /// </summary>
        bool TreatLatticeColumnAsContext { get; set; }

        /// <summary>
        /// True if lattice page group is treated as Context.
        /// </summary>
        bool TreatLatticePageAsContext { get; set; }
    }
}
