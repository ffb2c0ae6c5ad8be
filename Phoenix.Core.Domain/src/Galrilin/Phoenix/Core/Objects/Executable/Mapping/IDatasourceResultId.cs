/*
 * Identifier that resolves back to its datasource result and can be cloned or disposed.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using System;

    public interface IDatasourceResultId : IResultId, IExecutableComponentId, ICloneable, IDisposable {
        IDatasourceResult GetDatasourceResult();
    }
}
