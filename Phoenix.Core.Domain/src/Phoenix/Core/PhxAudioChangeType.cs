/*
 * Audio change kinds, volume or noisy; Volume is the zero default.
 */
using static Phoenix.Core.PhxMediaKey;

namespace Phoenix.Core;

public enum PhxAudioChangeType
{
	Volume,
	Noisy
}
