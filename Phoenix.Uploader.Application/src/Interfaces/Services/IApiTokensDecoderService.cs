/*
 * Takes encoded credentials through a write-only property and exposes a decoded form that can only
 * be read.
 */
namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IApiTokensDecoderService
{
    string CodedCredentials { set; }
    string DecodedCredentials { get; }
}
