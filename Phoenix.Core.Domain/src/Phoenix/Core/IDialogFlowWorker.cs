/*
 * Chainable dialog flow builder: each With call sets one dialog option, such as title, message,
 * error, prompt, timeout, close prevention, footer or entry sound, and returns the worker, while
 * ViewModel exposes the presenting view model.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IDialogFlowWorker : IFlowWorker
    {
        IPhxViewModel ViewModel { get; }

        IDialogFlowWorker WithTitle(IFormattedText title);

        IDialogFlowWorker WithMessage(IFormattedText message);

        IDialogFlowWorker WithError(IFormattedText error);

        IDialogFlowWorker WithPrompt(IFormattedText prompt);

        IDialogFlowWorker WithTimeout(int timeout);

        IDialogFlowWorker WithTarget(string target);

        IDialogFlowWorker WithPreventClose(bool preventClose);

        IDialogFlowWorker WithFooter(bool showFooter);

        IDialogFlowWorker WithEntrySoundEffect(PhxSoundEffect soundEffect);
    }
}
