/*
 * Immutable outcome of checking an external source: a status such as up to date, out of date or
 * error, plus an optional message.
 */
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    public class SourceStatusCheckResult
    {
        private SourceStatusCheckResultType result;
        /// <summary>
        /// Stays Empty unless the two-argument constructor supplies a message.
        /// </summary>
        private ResourceString errorMessage = ResourceString.Empty;

        public SourceStatusCheckResult(SourceStatusCheckResultType result)
        {
            this.result = result;
        }

        public SourceStatusCheckResult(SourceStatusCheckResultType result, ResourceString errorMessage)
            : this(result)
        {
            this.errorMessage = errorMessage;
        }

        public SourceStatusCheckResultType Result
        {
            get { return result; }
        }

        public ResourceString ErrorMessage
        {
            get { return errorMessage; }
        }
    }
}
