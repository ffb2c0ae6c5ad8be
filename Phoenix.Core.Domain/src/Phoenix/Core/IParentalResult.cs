/*
 * Result of a parental-control call: success, operation, error details, PIN bytes, parental level
 * and whether control is set. SetError requires only the error code.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IParentalResult
    {
        bool Success { get; }

        string Operation { get; }
        string ErrorCode { get; }
        string ErrorType { get; }
        string ErrorMessage { get; }

        byte[] Pin { get; }
        ClassificationCategory ParentalLevel { get; }

        bool IsParentControlSet { get; }

        void SetError(string errorCode, string errorMessage = "", string errorType = "");
    }
}
