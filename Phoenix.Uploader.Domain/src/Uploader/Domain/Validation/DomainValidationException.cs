/*
 * Signals a broken domain rule; When turns a condition into a throw, so each rule check takes one
 * line and execution continues only while the condition is false.
 */
using System;

namespace Phoenix.Uploader.Domain.Validation
{
    public class DomainValidationException : Exception
    {
        public DomainValidationException(string error) : base(error) { }

        public static void When(bool hasError, string error)
        {
            if (hasError)
            {
                throw new DomainValidationException(error);
            }
        }
    }
}
