/*
 * Menu scroll modes whose serialized strings come from EnumMember values; ENTER_ALWAYS is the
 * default.
 */
using System.Runtime.Serialization;

namespace Phoenix.Core;

public enum PhxMenuScrollMode
{
	[EnumMember(Value = "enterAlways")]
	ENTER_ALWAYS,
	[EnumMember(Value = "pin")]
	PIN
}
