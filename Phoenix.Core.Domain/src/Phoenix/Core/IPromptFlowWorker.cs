/*
 * Fluent prompt configuration: each With method returns the worker, so calls chain while setting
 * options, image id or source, navigation options and focus. SelectedOption exposes the chosen
 * IPromptOption. Each option carries an index, a plain and a formatted prompt, a style, an image
 * and a selection flag.
 */
using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
  public interface IPromptFlowWorker : IDialogFlowWorker, IFlowWorker
  {
    IPromptFlowWorker WithOptionList(List<IPromptOption> options);
    IPromptOption SelectedOption { get; }
    IPromptFlowWorker WithImageID(string imageID);
    IPromptFlowWorker WithImageSource(int source);
    IPromptFlowWorker WithNavigationOptions(int options);
    IPromptFlowWorker WithFocusOption(int focus);
  }

  public interface IPromptOption
  {
    int Index { get; }
    string Prompt { get; }
    IFormattedText FormattedPrompt { get; }
    PromptStyle Style { get; set; }
    ImageInfo PromptImage { get; set; }
		bool Selected { get; set; }
  }
}
