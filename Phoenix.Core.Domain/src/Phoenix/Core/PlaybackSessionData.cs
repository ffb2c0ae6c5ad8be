/*
 * Struct of public playback session fields: resume completion, asset, PIN flag, config response,
 * player bundle and start flags. Assigning it copies all fields.
 */
using XSUP.Core;

namespace Phoenix.Core;

public struct PlaybackSessionData
{
    public double ResumeCompletion;
    public AssetBase Asset;
    public bool WasPinEntered;
    public PlaybackConfigResponse ConfigResponse;
    public IXSUPlayerBundle PlayerBundle;
    public bool StartMuted;
    public bool PassiveMode;
}
