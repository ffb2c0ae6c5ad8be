/*
 * Error notification category. SortOrder 10 places it before warning (50) and information (100)
 * categories. The base class looks up its localized name and image on first use and caches them
 * for this type.
 */
using System;

using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Eventing.Notifications.Categories
{
    [Serializable]
    public class ErrorCategory : NotificationCategoryBase
    {
        public ErrorCategory()
            : base()
        {
        }

        /// <summary>
        /// Deserialization constructor, passed straight to the base.
        /// </summary>
        protected ErrorCategory(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public override int SortOrder
        {
            get { return 10; }
        }

        protected override ResourceString GetName()
        {
            return ResourceStringHelper.GetNotificationsResourceString("error.category.name");
        }

        protected override int GetImageIndex()
        {
            return ResourceUtils.GetImageFromResource(this.GetType(), "Galrilin.Phoenix.Core.Images.errorCategory.png");
        }
    }
}
