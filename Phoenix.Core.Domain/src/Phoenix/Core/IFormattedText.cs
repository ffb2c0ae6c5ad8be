/*
 * Text identified by id and type, readable in raw, formatted, unformatted or content form.
 * WithCopyParams supplies format arguments, and the clickable-region method and event carry a URL
 * for rich text.
 */
using System;

namespace Phoenix.Core
{
    public interface IFormattedText
    {
        string Id { get; }
        bool IdFailure { get; }
        FormattedTextType Type { get; }
        string RawValue { get; }
        string StringValue { get; }
        string UnformattedText { get; }

        ContentDefinition ContentValue { get; }

        bool IsRichText { get; }

        IFormattedText WithCopyParams(params object[] copyParams);

        event EventHandler<string> OnClickableRegionSelected;
        void ClickableRegionSelected(string URL);

        void ToggleDebug();
    }
}
