using System;
using Galrilin.Phoenix.Core.Collections;
namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Allows this graph definition to have grouping options
    /// </summary>
    public interface IGroupableGraphDefinition
    {
        /// <summary>
        /// Gets and sets the group by variable contexts.
        /// </summary>
        GenericCollection<string> GroupVariableContexts { get; set; }

        /// <summary>
        /// Flags if the carry over should be used to get the groups or not.
        /// </summary>
        bool UseCarryOverForGrouping { get; set; }

        /// <summary>
        /// True if Group is treated as context.
        /// </summary>
        bool TreatGroupAsContext { get; set; }
    }
}
