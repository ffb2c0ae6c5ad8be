/*
 * Same guard pattern as AppException but a separate, unsealed exception type, so callers can catch
 * it apart from ordinary validation errors.
 */
using System;

namespace Phoenix.Core.Domain.Validation
{
    public class ContactSupportException : Exception
    {
        public ContactSupportException(string errorMessage) : base(errorMessage)
        {
        }

        public static void When(bool isError, string errorMessage)
        {
            if (isError)
            {
                throw new ContactSupportException(errorMessage);
            }
        }
    }
}
