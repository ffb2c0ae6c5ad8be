/*
 * Synopsis variants; Default is zero, the value when nothing is set.
 */
namespace Phoenix.Core;

public enum PhxSynopsisType
{
    Default,

    B
}
