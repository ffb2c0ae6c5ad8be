/*
 * Flags start at 1, so zero means none is set; Checked|A equals 3.
 */
using System;

namespace Phoenix.Core;

[Flags]
public enum PhxRssFeedStatus
{
	Checked = 1,
	A = 2,
	B = 4,
	C = 8,
	D = 0x10
}
