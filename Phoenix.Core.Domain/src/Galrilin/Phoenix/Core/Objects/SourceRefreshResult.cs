/*
 * Immutable outcome of a source refresh: a success flag plus an error message that defaults to
 * ResourceString.Empty.
 */
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    public class SourceRefreshResult
    {
        private bool result;
        /// <summary>
        /// Stays Empty when the one-argument constructor is used.
        /// </summary>
        private ResourceString errorMessage = ResourceString.Empty;

        public SourceRefreshResult(bool result)
        {
            this.result = result;
        }

        public SourceRefreshResult(bool result, ResourceString errorMessage)
            : this(result)
        {
            this.errorMessage = errorMessage;
        }

        public bool Result
        {
            get { return result; }
        }

        public ResourceString ErrorMessage
        {
            get { return errorMessage; }
        }
    }
}
