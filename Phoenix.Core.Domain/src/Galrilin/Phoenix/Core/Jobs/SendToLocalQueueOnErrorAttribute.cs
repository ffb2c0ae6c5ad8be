using System;

namespace Galrilin.Phoenix.Core.Jobs
{
    /// <summary>
    /// Used to decorate methods that have SendOnError property.
    /// This property is used to assemble the network job's context with the option of async operation execution on failed remote call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SendToLocalQueueOnErrorAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data; its presence alone matters.
        /// </summary>
        public SendToLocalQueueOnErrorAttribute()
        {
        }
    }
}
