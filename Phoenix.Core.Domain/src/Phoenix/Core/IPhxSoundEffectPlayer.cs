/*
 * Plays a sound by path, at volume 1.0 unless another is given, or plays a sound effect.
 */
namespace Phoenix.Core
{
    public interface IPhxSoundEffectPlayer
    {
        void PlaySoundWithPath(string path, float volume = 1.0f);

        void PlaySoundEffect(Phoenix.Core.PhxSoundEffect soundEffect);
    }
}
