/*
 * Image animation kinds, none, alpha or rotation, with None as the default.
 */
using System.Runtime.CompilerServices;

namespace Phoenix.Core;

public enum PhxImageAnimationType
{
    None,
    Alpha,
    Rotation
}
