/*
 * Audio focus states, with Pending as the zero default.
 */
namespace Phoenix.Core;

public enum PhxAudioFocusState
{
    Pending,
    Granted,
    Gain,
    Loss,
    LossTransient,
    Denied,
}
