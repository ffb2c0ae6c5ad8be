/*
 * Origin of a profile, written in JSON by its EnumMember strings "local" and "remote".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Phoenix.Core.Profile
{
	/// <summary>
	/// The converter is constructed with UNKNOWN as its argument.
	/// </summary>
	[JsonConverter(typeof(StringEnumOrDefaultJsonConverter), PhxProfileSource.UNKNOWN)]
	public enum PhxProfileSource
	{
        /// <summary>
        /// UNKNOWN has no EnumMember value and is the enum default, 0.
        /// </summary>
        UNKNOWN,
        [EnumMember(Value = "local")]
        LOCAL,
        [EnumMember(Value = "remote")]
        REMOTE
    }
}
