/*
 * Event data for a change of the datasource a parameter's mapping points at: it carries the
 * mapping, the datasource parameter, and the previous and new ObjectIdentifier. Each value is set
 * once in the constructor and exposed read-only.
 */
using System;
using Galrilin.Phoenix.Core.Objects.Parameters;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class DatasourceChangedEventArgs: EventArgs
    {
        IDatasourceMapping mapping;
        IDatasourceParameter datasourceParameter;
        ObjectIdentifier oldId;
        ObjectIdentifier newId;

        /// <summary>
        /// Values are stored as passed, without checks, so any of them may be null.
        /// </summary>
        public DatasourceChangedEventArgs(IDatasourceMapping mapping, IDatasourceParameter datasourceParameter, ObjectIdentifier oldId, ObjectIdentifier newId)
        {
            this.datasourceParameter = datasourceParameter;
            this.mapping = mapping;
            this.oldId = oldId;
            this.newId = newId;
        }

        public IDatasourceMapping Mapping
        {
            get { return mapping; }
        }

        public IDatasourceParameter DatasourceParameter
        {
            get { return datasourceParameter; }
        }

        public ObjectIdentifier OldId
        {
            get { return oldId; }
        }

        public ObjectIdentifier NewId
        {
            get { return newId; }
        }
    }
}
