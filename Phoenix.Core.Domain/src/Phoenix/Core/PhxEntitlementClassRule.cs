/*
 * Entitlement rules whose JSON strings are set by EnumMember attributes. The JsonConverter
 * attribute hands UNKNOWN to the custom string-enum converter as its constructor argument.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace Phoenix.Core;

[JsonConverter(typeof(StringEnumOrDefaultJsonConverter), new object[] { PhxEntitlementClassRule.UNKNOWN })]
public enum PhxEntitlementClassRule
{
	// UNKNOWN carries no EnumMember string and is the zero default.
	UNKNOWN,
	[EnumMember(Value = "disableParental")]
	DISABLE_PARENTAL,
	[EnumMember(Value = "disableLocks")]
	DISABLE_LOCKS,
	[EnumMember(Value = "capVideoQuality")]
	CAP_VIDEO_QUALITY,
	[EnumMember(Value = "disableUserCatalog")]
	DISABLE_USER_CATALOG
}
