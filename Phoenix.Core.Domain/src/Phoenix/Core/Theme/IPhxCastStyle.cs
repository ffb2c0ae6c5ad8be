namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Base interface for which style options all cast components should support.
    /// </summary>
    public interface IPhxCastStyle : IPhxStyle
    {
        /// <summary>
        /// Background style attribute key
        /// </summary>
        IPhxColorResource BackgroundColor { get; }

        /// <summary>
        /// Tint style attribute key
        /// </summary>
        IPhxColorResource IconTintColor { get; }

        /// <summary>
        /// Caption text colour, with its size and font below.
        /// </summary>
        IPhxColorResource CaptionTextColor { get; }

        IPhxDimenResource CaptionFontSize { get; }

        string CaptionFont { get; }

        /// <summary>
        /// The only settable member here, so the button text colour can be overridden after the
        /// style is built.
        /// </summary>
        IPhxColorResource ButtonTextColor { get; set; }

        string ButtonTextFont { get; }

        IPhxDimenResource ButtonTextFontSize { get; }

        /// <summary>
        /// Colour of the progress fill, shown over ProgressBackgroundColor.
        /// </summary>
        IPhxColorResource ProgressColor { get; }

        IPhxColorResource ProgressBackgroundColor { get; }

        IPhxColorResource BodyTextColor { get; }

        IPhxDimenResource BodyFontSize { get; }

        string BodyFont { get; }

        IPhxColorResource HeadingTextColor { get; }

        IPhxDimenResource HeadingFontSize { get; }

        string HeadingFont { get; }

        /// <summary>
        /// Image names for the audio track, volume, pause and play icons.
        /// </summary>
        string AudioTrackImage { get; }

        string VolumeImage { get; }

        string PauseImage { get; }

        string PlayImage { get; }
    }
}
