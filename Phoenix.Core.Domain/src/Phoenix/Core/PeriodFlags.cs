/*
 * Combinable period flags; for example, MINUTE | DAY is 0x5.
 */
using System;

namespace Phoenix.Core
{
  [Flags]
  public enum PeriodFlags : int
  {
    MINUTE = 0x1,
    HOUR = 0x2,
    DAY = 0x4,
  }
}
