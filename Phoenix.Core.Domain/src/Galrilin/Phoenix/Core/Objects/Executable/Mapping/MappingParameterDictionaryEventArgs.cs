/*
 * Extends MappingDatasourceParameterEventArgs<T>, which receives the executable, event arguments
 * and datasource parameter, with one extra value of type U, a dictionary, stored as passed and
 * exposed read-only through Dictionary. U is unconstrained, so any type may be supplied.
 */
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects.Parameters;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class MappingParameterDictionaryEventArgs<T,U> : MappingDatasourceParameterEventArgs<T>
    {
        #region Fields
        private U dictionary;
        #endregion
        #region Constructors
        public MappingParameterDictionaryEventArgs(IExecutable executable, T eventArgs,IDatasourceParameter datasourceParameter,  U dictionary):
        base(executable, eventArgs, datasourceParameter)
        {
            this.dictionary = dictionary;
        }
        #endregion
        #region Properties
        public U Dictionary
        {
            get { return dictionary; }
        }
        #endregion
    }
    
}
