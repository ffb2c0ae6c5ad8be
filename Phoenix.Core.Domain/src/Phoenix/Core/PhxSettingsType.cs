/*
 * Settings layout types; List is zero and therefore the default.
 */
using System.Collections.Generic;

namespace Phoenix.Core;

public enum PhxSettingsType
{
	List,
	MasterDetail,
	Accordion,
	Detail
}
