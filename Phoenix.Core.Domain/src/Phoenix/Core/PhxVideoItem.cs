/*
 * An immutable description of a video to play, plus the error arguments a player passes with an
 * event. PhxVideoItem holds stream and license URLs, a resume offset, a player type, a MIME type
 * and local and live flags, all set once in its constructor. PlayerErrorEventArgs has public
 * setters and carries an error code, a message, a context and a flag that marks the error as
 * trackable.
 */
using System;

namespace Phoenix.Core
{
	public class PhxVideoItem
	{
        public TimeSpan ResumeFrom { get; private set; }
        public string StreamUrl { get; private set; }
        public string LicenseUrl { get; private set; }
        public string FullLicenseUrl { get; private set; }
        public PlayerType Type { get; private set; }
        public bool LocalVideo { get; private set; }
        public bool IsLiveStream { get; private set; }
        public string MimeType { get; private set; }

        /// <summary>
        /// The second parameter is the full license URL and the third is the license URL. Both are
        /// strings, so swapping them still compiles.
        /// </summary>
        public PhxVideoItem(
            string streamUrl, 
            string fullLicenceUrl, 
            string licenseUrl, 
            TimeSpan resumeFrom,
            PlayerType type = PlayerType.Default, 
            bool isLocalVideo = false, 
            bool isLiveStream = false,
            string mimeType = "")
        {
            StreamUrl = streamUrl;
            FullLicenseUrl = fullLicenceUrl;
            LicenseUrl = licenseUrl;
            Type = type;
            ResumeFrom = resumeFrom;
            LocalVideo = isLocalVideo;
            IsLiveStream = isLiveStream;
            MimeType = mimeType;
        }

        public override string ToString ()
        {
            // ResumeFrom, LocalVideo and IsLiveStream are left out of this text.
            return string.Format ("[PhxVideoItem: StreamUrl={0}, FullLicenseUrl={1}, LicenseUrl={2}, Type={3}, MimeType={4}]", StreamUrl,  FullLicenseUrl, LicenseUrl, Type, MimeType);
        }
    }

	/// <summary>
	/// Unlike PhxVideoItem, each property has a public setter, so the object can be filled in after
	/// it is constructed.
	/// </summary>
	public class PlayerErrorEventArgs : EventArgs
    {

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string ErrorContext { get; set; }

        public bool IsTrackableError { get; set; }

    }
}
