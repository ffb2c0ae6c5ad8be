/*
 * Maps a sound effect to a path string.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxSoundEffectResolver
    {
        String PathForSoundEffect(PhxSoundEffect effect);
    }
}
