/*
 * Defines the message kinds and a shared base for info and error messages: a derived constructor
 * passes a kind with body and title text, the base checks and stores both texts, and it then
 * records the kind.
 */
using Phoenix.Uploader.Domain.Validation;

namespace Phoenix.Uploader.Domain.Interfaces
{
    public enum EInfoMessage
    {
        UploadErrorMessage = 0,
        NotFoundEquipmentIdInApiResponse = 1
    }

    public abstract class IErrorMessage
    {
        public EInfoMessage InfoMessageType { get; protected set; }
        public string BodyErrorMessage { get; protected set; }
        public string TitleErrorMessage { get; protected set; }

        protected IErrorMessage(EInfoMessage infoMessageType, string bodyErrorMessage, string titleErrorMessage)
        {
            // ValidateDomain is virtual and called from the constructor, so an override runs
            // before the derived class's own constructor body and field initialisers have
            // finished.
            ValidateDomain(bodyErrorMessage, titleErrorMessage);

            InfoMessageType = infoMessageType;
        }

        /// <summary>
        /// Throws on the first null or empty text, checking body before title, so only one failure
        /// is reported.
        /// </summary>
        protected virtual void ValidateDomain(string bodyErrorMessage, string titleErrorMessage)
        {
            DomainValidationException.When(string.IsNullOrEmpty(bodyErrorMessage), "BodyErrorMessage is null or empty!");
            DomainValidationException.When(string.IsNullOrEmpty(titleErrorMessage), "TitleErrorMessage is null or empty!");

            BodyErrorMessage = bodyErrorMessage;
            TitleErrorMessage = titleErrorMessage;
        }
    }
}
