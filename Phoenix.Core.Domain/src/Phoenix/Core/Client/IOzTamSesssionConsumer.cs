/*
 * Asset session consumer that also holds player behaviour, player duration and resume position.
 */
namespace Phoenix.Core.Client;

public interface IOzTamSesssionConsumer : IPhxAssetPlayerSessionConsumer
{  
    PlayerBehaviour CurrentPlayerBehaviour { get; set; }

    TimeSpan PlayerDuration { get; set; }

    TimeSpan ResumeFrom { get; set; }
}
