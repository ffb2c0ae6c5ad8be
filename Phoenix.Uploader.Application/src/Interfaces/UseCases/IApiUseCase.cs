/*
 * API workflow steps that each return success: decode credentials, run two authentications, upload
 * a log, and report whether the equipment id was found.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.UseCases;

public interface IApiUseCase
{
    bool DecodeCredentials(string credentials);
    bool ConfigrAuthenticate();
    bool CoreAuthenticate();
    bool UploadFile(ILogFile log);
    bool FoundEquipmentIdInApiResponse { get; }
}
