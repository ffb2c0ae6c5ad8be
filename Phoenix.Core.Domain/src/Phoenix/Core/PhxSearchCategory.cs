/*
 * Search categories mapped to JSON strings by EnumMember; UNKNOWN has no string and is handed to
 * the custom converter.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Phoenix.Core;

[JsonConverter(typeof(StringEnumOrDefaultJsonConverter), new object[] { PhxSearchCategory.UNKNOWN })]
public enum PhxSearchCategory
{
	UNKNOWN,
	[EnumMember(Value = "vod")]
	VOD,
	[EnumMember(Value = "live")]
	LIVE
}
