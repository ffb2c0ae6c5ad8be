/*
 * Catalog update contract: an updater that can be cancelled, finished, paused and resumed
 * registers listeners. Each listener has an UpdateTriggered call that takes a
 * PhxCatalogChangeReason, such as LOGIN or SCHEDULED_UPDATE.
 */
namespace Phoenix.Core.Carousels
{
  public interface IPhxFinishable
  {
    void Finish();
  }

  public enum PhxCatalogChangeReason
  {
    LOGOFF,
    LOGIN,
    CONTENT_CHANGED,
    SYNC_TOKENS_CHANGED,
    SCHEDULED_UPDATE
  }

  public interface IPhxCatalogUpdaterListener
  {
    void UpdateTriggered(PhxCatalogChangeReason reason);
  }

  public interface IPhxCatalogUpdater : IPhxCancellable, IPhxFinishable
  {
    void AddListener(IPhxCatalogUpdaterListener listener);

    void Pause();
    void Resume();
  }
}
