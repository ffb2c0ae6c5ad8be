/*
 * Player session consumer holding resume completion and an analytics channel name.
 */
namespace Phoenix.Core.Client;

public interface IPlayerAnalyticsSessionConsumer : IPlayerSessionConsumer
{
    double ResumeCompletion { get; set; } 

    string AnalyticsChannel { get; set; }
}
