/*
 * Warning notification category. SortOrder 50 places it between error (10) and information (100)
 * categories. The base class caches the first name and image index it gets for this type from
 * GetName and GetImageIndex.
 */
using System;

using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Eventing.Notifications.Categories
{
    [Serializable]
    public class WarningCategory : NotificationCategoryBase
    {
        public WarningCategory()
            : base()
        {
        }

        protected WarningCategory(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public override int SortOrder
        {
            get { return 50; }
        }

        protected override ResourceString GetName()
        {
            return ResourceStringHelper.GetNotificationsResourceString("warning.category.name");
        }

        protected override int GetImageIndex()
        {
            return ResourceUtils.GetImageFromResource(this.GetType(), "Galrilin.Phoenix.Core.Images.warningCategory.png");
        }
    }
}
