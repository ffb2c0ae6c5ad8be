/*
 * Assembly attribute that parses its text into System.Version in the constructor, so malformed
 * text throws when the attribute is instantiated.
 */
using System;

namespace Galrilin.Phoenix.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class PhoenixVersion : Attribute
    {
        private Version version;

        public PhoenixVersion(string version)
        {
            this.version = new Version(version);
        }

        public Version Version => version;
    }
}
