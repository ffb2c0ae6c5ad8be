/*
 * Sequential mirror of the native PROCESS_BASIC_INFORMATION filled by NtQueryInformationProcess.
 * Its pointer-sized fields are IntPtr, so the layout fits both 32-bit and 64-bit processes.
 */
using System;
using System.Runtime.InteropServices;

namespace Galrilin.Phoenix.Core.Win32
{
  [StructLayout(LayoutKind.Sequential)]
  public struct PROCESS_BASIC_INFORMATION
  {
    public int ExitStatus;
    public IntPtr PebBaseAddress;
    public IntPtr AffinityMask;
    public int BasePriority;
    public IntPtr UniqueProcessId;
    public IntPtr InheritedFromUniqueProcessId;
  }
}
