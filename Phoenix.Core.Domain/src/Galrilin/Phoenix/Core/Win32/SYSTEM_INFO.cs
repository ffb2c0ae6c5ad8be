/*
 * Sequential mirror of Win32 SYSTEM_INFO as filled by GetSystemInfo or GetNativeSystemInfo.
 */
using System;
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  [StructLayout(LayoutKind.Sequential)]
  public struct SYSTEM_INFO
  {
    /// <summary>
    /// This field and wReserved are two ushorts that overlay the native union with dwOemId.
    /// </summary>
    public ushort wProcessorArchitecture;
    public ushort wReserved;
    public uint dwPageSize;
    public IntPtr lpMinimumApplicationAddress;
    public IntPtr lpMaximumApplicationAddress;
    public UIntPtr dwActiveProcessorMask;
    public uint dwNumberOfProcessors;
    public uint dwProcessorType;
    public uint dwAllocationGranularity;
    public ushort wProcessorLevel;
    public ushort wProcessorRevision;
  }
}
