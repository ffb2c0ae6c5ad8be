/*
 * Gives the NotFoundEquipmentIdInApiResponse message kind to caller-given body and title texts;
 * the base constructor rejects either when null or empty.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.BackgroundUploader.Domain.Entities
{
    public class InfoMessageEquipmentIdNotFoundInApiResponse : IErrorMessage
    {
        public InfoMessageEquipmentIdNotFoundInApiResponse(string bodyErrorMessage, string titleErrorMessage)
            : base(EInfoMessage.NotFoundEquipmentIdInApiResponse, bodyErrorMessage, titleErrorMessage)
        {
        }
    }
}
