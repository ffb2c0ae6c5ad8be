/*
 * Extends MappingDatasourceParameterEventArgs<T>, which receives the executable, event arguments
 * and datasource parameter, with one extra value of type U, a collection, stored as passed and
 * exposed read-only through Collection.
 */
using Galrilin.Phoenix.Core.Objects.Parameters;
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class MappingParameterCollectionEventArgs<T,U> : MappingDatasourceParameterEventArgs<T>
    {
        #region Fields
        private U collection;
        #endregion
        #region Constructors
        public MappingParameterCollectionEventArgs(IExecutable executable, T eventArgs, IDatasourceParameter datasourceParameter, U collection):
        base(executable, eventArgs, datasourceParameter)
        {
            this.collection = collection;
        }
        #endregion
        #region Properties
        public U Collection
        {
            get { return collection; }
        }
        #endregion

    }
}
