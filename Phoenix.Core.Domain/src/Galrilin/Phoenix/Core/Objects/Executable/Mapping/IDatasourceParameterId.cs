/*
 * Identifier that resolves back to its datasource parameter and can be cloned or disposed.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using System;

    public interface IDatasourceParameterId : IParameterId, IExecutableComponentId, ICloneable, IDisposable {
        IDatasourceParameter GetDatasourceParameter();
    }
}
