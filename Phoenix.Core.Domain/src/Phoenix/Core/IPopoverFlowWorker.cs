/*
 * Prompt flow worker with a chainable setter for the popover type.
 */
namespace Phoenix.Core
{
  public interface IPopoverFlowWorker : IPromptFlowWorker, IDialogFlowWorker, IFlowWorker
  {
    IPopoverFlowWorker WithPopoverType(PhxPopoverType popoverType);
  }
}
