/*
 * Reports free, total, used and percentage-used memory as Int64, and creates or reads a
 * MemoryProfile.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxMemoryProfiler
    {
        Int64 GetFreeMemory();

        Int64 GetTotalMemory();

        Int64 GetUsedMemory();

        Int64 GetUsedMemoryPercentage();

        MemoryProfile InitialiseProfile();

        MemoryProfile GetMemoryProfile();
    }
}
