/*
 * Domain validation error whose static When helper throws it only when the condition is true, so
 * checks read as one-line guards.
 */
using System;

namespace Phoenix.Core.Domain.Validation
{
    public sealed class AppException : Exception
    {
        public AppException(string errorMessage) : base(errorMessage)
        {
        }

        public static void When(bool isError, string errorMessage)
        {
            if (isError)
            {
                throw new AppException(errorMessage);
            }
        }

    }
}
