namespace Phoenix.Core;

public static class PhxPopoverTag
{
    /// <summary>
    /// Popover displayed by player when choosing remote record options.
    /// </summary>
    public const string REMOTE_RECORD = "remote_record";

    /// <summary>
    /// Popover displayed by player when choosing multi lingual subs option.
    /// </summary>
    public const string MULTILINGUAL_SUBTITLES = "multilingual_subtitles";

    /// <summary>
    /// Tags for the channel and date filter popovers.
    /// </summary>
    public const string FILTER_CHANNELS = "filter_channels";
    public const string FILTER_DATES = "filter_dates";
}
