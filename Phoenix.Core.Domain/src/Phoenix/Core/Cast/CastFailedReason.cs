/*
 * Why a cast failed: a failed PIN or an unknown cause.
 */
namespace Phoenix.Core.Cast;

public enum CastFailedReason { PinFailed, Unknown }
