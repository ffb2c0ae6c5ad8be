/*
 * Event data for a change of the datasource result a parameter's mapping points at: it carries the
 * mapping, the datasource parameter, and the previous and new IDatasourceResultId. All four values
 * are set once in the constructor and exposed read-only.
 */
using System;
using Galrilin.Phoenix.Core.Objects.Datasource;
using Galrilin.Phoenix.Core.Objects.Parameters;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class DatasourceResultChangedEventArgs: EventArgs
    {
        IDatasourceMapping mapping;
        IDatasourceParameter datasourceParameter;
        IDatasourceResultId oldId;
        IDatasourceResultId newId;

        /// <summary>
        /// Arguments are stored as passed, with no checks, so any of them may be null.
        /// </summary>
        public DatasourceResultChangedEventArgs(IDatasourceMapping mapping, IDatasourceParameter datasourceParameter, IDatasourceResultId oldId, IDatasourceResultId newId)
        {
            this.mapping = mapping;
            this.oldId = oldId;
            this.newId = newId;
            this.datasourceParameter = datasourceParameter;
        }

        public IDatasourceMapping Mapping
        {
            get { return mapping; }
        }

        public IDatasourceParameter DatasourceParameter
        {
            get { return datasourceParameter; }
        }

        public IDatasourceResultId OldId
        {
            get { return oldId; }
        }

        public IDatasourceResultId NewId
        {
            get { return newId; }
        }
    }
}
