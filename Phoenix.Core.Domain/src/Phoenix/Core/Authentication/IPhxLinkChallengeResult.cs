/*
 * Result returned by LinkChallenge, adding an error code and message to IResult.
 */
namespace Phoenix.Core.Authentication;

public interface IPhxLinkChallengeResult : IResult
{
    string ErrorCode { get; }

    string ErrorMessage { get; }
}
