/*
 * Fluent asset flow worker: each With method returns an ICastFlowWorker, so the player behaviour,
 * completion and session id settings chain.
 */
namespace Phoenix.Core.Cast;

public interface ICastFlowWorker : IAssetFlowWorker
{
    ICastFlowWorker WithPlayerBehaviour(PlayerBehaviour playerBehaviour);

    ICastFlowWorker WithCompletion(double completion);

    ICastFlowWorker WithAdeaseSessionID(string adeaseSessionId);
}
