using System;

namespace Phoenix.Uploader.Infra.Validation
{
    /// <summary>
    /// Represents an Application-Layer Exception.
    /// </summary>
    public class ApplicationValidationException : Exception
    {
        /// <summary>
        /// Generates an exception if a Condition is not met.
        /// </summary>
        /// <param name="error"></param>
        public ApplicationValidationException(string error) : base(error) { }

        /// <summary>
        /// Validates a Condition and throws an <see cref="ApplicationValidationException"/> if it is false.
        /// </summary>
        /// <param name="hasError"></param>
        /// <param name="error"></param>
        public static void When(bool hasError, string error)
        {
            // Throwing only when hasError is true lets callers write the failing condition
            // directly; a false condition returns without side effects.
            if (hasError)
                throw new ApplicationValidationException(error);
        }
    }
}
