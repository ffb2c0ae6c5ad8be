/*
 * Uploads one log file with the given credentials and reports success. A property tells whether
 * the origin equipment was found in the API.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IApiUploadFileService
{
    bool Execute(ILogFile file, IApiCredentials apiCredentials);
    bool FoundOriginEquipmentInApi { get; }
}
