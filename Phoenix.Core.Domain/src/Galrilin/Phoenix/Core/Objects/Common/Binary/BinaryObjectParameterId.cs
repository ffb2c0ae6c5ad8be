namespace Galrilin.Phoenix.Core.Objects.Common.Binary
{
    #region Namespaces

    using System;
    using Galrilin.Phoenix.Core.Objects.Executable;

    #endregion

    /// <summary>
    /// A BinaryObjectParameterId is a serializable and clonable reference to a binary object parameter
    /// </summary>
    [Serializable]
	public class BinaryObjectParameterId : ParameterIdBase, IBinaryObjectParameterId
	{
        #region Constructors

        /// <summary>
        /// The public constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="executableId"></param>
        public BinaryObjectParameterId(Guid id, Guid executableId) : base(id, executableId)
        {

        }

        /// <summary>
        /// Internal serialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected BinaryObjectParameterId(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{

		}

        #endregion

        #region IBinaryObjectParameterId Members

        ///<summary>
        /// Gets the binary object parameter for this parameter id.  
        ///</summary>
        ///<returns>The binary object parameter.
        ///</returns>
        public IBinaryObjectParameter GetBinaryObjectParameter()
        {
            // Returns null when the referenced parameter is not a binary object parameter.
            return GetParameter() as IBinaryObjectParameter;
        }

        #endregion
    }

}
