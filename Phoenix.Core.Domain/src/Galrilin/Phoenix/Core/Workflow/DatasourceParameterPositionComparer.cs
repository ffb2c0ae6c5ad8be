using System;
using System.Collections;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
    /// <summary>
    /// For orderring datasource parameters by display position, allows the "All Datasources" mode to function.
    /// </summary>
    internal class DatasourceParameterPositionComparer : IComparer
    {
        private IWorkflow workflow;

        public DatasourceParameterPositionComparer(IWorkflow workflow)
        {
            this.workflow = workflow;
        }

        /// <summary>
        /// Orders two datasource parameters by each one's index in its own executable. Subtracting two
        /// list indexes cannot overflow.
        /// </summary>
        public int Compare(object step1, object step2)
        {
            IDatasourceParameter dsOne = step1 as IDatasourceParameter;
            IDatasourceParameter dsTwo = step2 as IDatasourceParameter;

            // Because we only really need an ordering relative to the users' editing order
            // for the datasorceparameters of a given executable we'll just examine the 
            // ordering in the list of datasource parameters for a given executable

            var executable = dsOne.Executable;
            int indexOne = ((GenericCollection<IDatasourceParameter>)executable.DatasourceParameters).IndexOf(dsOne);
            int indexTwo = ((GenericCollection<IDatasourceParameter>)dsTwo.Executable.DatasourceParameters).IndexOf(dsTwo);

            int result = indexOne - indexTwo;
            return result;
        }
    }
}
