/*
 * Information notification category. SortOrder 100 places it after error (10) and warning (50)
 * categories when they are compared. Its name comes from a notifications resource key and its
 * image from a named resource; the base class fetches each once per type and caches it.
 */
using System;

using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Eventing.Notifications.Categories
{
    [Serializable]
    public class InformationCategory : NotificationCategoryBase
    {
        public InformationCategory()
            : base()
        {
        }

        protected InformationCategory(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public override int SortOrder
        {
            get { return 100; }
        }

        protected override Types.ResourceString GetName()
        {
            return ResourceStringHelper.GetNotificationsResourceString("information.category.name");
        }

        protected override int GetImageIndex()
        {
            return ResourceUtils.GetImageFromResource(this.GetType(), "Galrilin.Phoenix.Core.Images.informationCategory.png");
        }
    }
}
