/*
 * Gives the UploadErrorMessage kind to caller-given body and title texts, both of which the base
 * constructor requires to be non-empty.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Domain.Entities
{
    public class InfoMessageUploadError : IErrorMessage
    {
        public InfoMessageUploadError(string bodyErrorMessage, string titleErrorMessage) 
            : base(EInfoMessage.UploadErrorMessage, bodyErrorMessage, titleErrorMessage)
        {
        }
    }
}
