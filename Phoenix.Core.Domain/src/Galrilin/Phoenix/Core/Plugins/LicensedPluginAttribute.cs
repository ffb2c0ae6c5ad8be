using System;

namespace Galrilin.Phoenix.Core.Plugins
{
    /// <summary>
    /// Use this attribute to indicate that the plugin is protected by a license.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    public class LicensedPluginAttribute : Attribute
    {
        private byte featureId;
        public LicensedPluginAttribute(byte featureId)
        {
            this.featureId = featureId;
        }
        /// <summary>
        /// Gets the unique license code assigned to this license.
        /// </summary>
        public ulong LicenseCode
        {
            get
            {
                // Each feature id maps to a single bit counted from the top of a 64-bit code: id 0
                // gives 2^63, id 1 gives 2^62, id 63 gives 1. Ids over 63 make Math.Pow return a
                // fraction, which Convert rounds.
                return Convert.ToUInt64(Math.Pow(2, 63 - featureId));
            }
        }

    }
}
