/*
 * Records the creation of an object. The creator is either another object identified by a Guid or,
 * when that Guid is empty, the user captured in the base constructor. The text is built on each
 * read through ResourceStringHelper lookups, and the keys are chosen by whether a creator id was
 * given.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Services;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [Serializable()]
    public class CreationAuditEntry : AuditEntryBase
    {
        private Guid createdById = Guid.Empty;
        private string createdByName = string.Empty;

        /// <summary>
        /// The base's parameterless constructor runs implicitly, so the time and user are still
        /// stamped.
        /// </summary>
        public CreationAuditEntry(Guid createdById, string createdByName)
        {
            this.createdById = createdById;
            this.createdByName = createdByName;
        }

        #region Serialization Constructors

        protected CreationAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion


        protected override ResourceString GetDescription()
        {
            ResourceString caption = ResourceString.Empty;

            // A creator that still exists is named by its current FullName from the object browser
            // service. Otherwise the name stored at construction is used.
            if (this.createdById != Guid.Empty)
            {
                string creatorName = ServiceManager.ObjectBrowserService.ObjectExists(this.createdById) ?
                    ServiceManager.ObjectBrowserService.GetObject(this.createdById).FullName :
                    this.createdByName;

                caption = ResourceStringHelper.GetObjectsAuditingResourceString("creation.by.object.entry.description", creatorName);
            }
            else
            {
                // Guid.Empty means there is no creating object, so the user-creation text is used
                // and needs no name.
                caption = ResourceStringHelper.GetObjectsAuditingResourceString("creation.by.user.entry.description");
            }

            return caption;
        }

        protected override ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString("creation.entry.type");
        }

        protected override ResourceString GetEventCaption()
        {
            ResourceString caption = ResourceString.Empty;

            // Branches on the same Guid test as GetDescription, so the caption and the description
            // agree.
            if (this.createdById != Guid.Empty)
            {
                caption = ResourceStringHelper.GetObjectsAuditingResourceString("creation.by.object.event.caption");
            }
            else
            {
                caption = ResourceStringHelper.GetObjectsAuditingResourceString("object.creation.event.caption");
            }

            return caption;
        }
    }
}
