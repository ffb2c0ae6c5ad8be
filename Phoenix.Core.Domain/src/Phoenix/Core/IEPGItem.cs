/*
 * One programme-guide entry that links a channel, by number, asset id and id, to a broadcast event
 * with its titles, episode data, rating and genres.
 */
using System;

namespace Phoenix.Core
{
    public interface IEPGItem
    {
        string Tag { get; set; }
        string Name { get; set; }
        
        string ChannelNumber { get; set; }
        string ChannelAssetId { get; set; }
        
        string EventId { get; set; }
        string EventTitle { get; set; }
        string EpisodeTitle { get; set; }
        string SeasonNumber { get; set; }
        string EpisodeNumber { get; set; }
        string Synopsis { get; set; }
        
        string ChannelId { get; set; }
        
        string Rating { get; set; }
        string RatingAdvice { get; set; }
        
        DateTime StartTimeUTC { get; }
        DateTime EndTimeUTC { get; }
        
        /// <summary>
        /// The raw times sit beside StartTimeUTC and EndTimeUTC, and all four are get-only.
        /// SeasonNumber, EpisodeNumber and Duration are strings, not numbers.
        /// </summary>
        DateTime RawStartTimeUTC { get; }
        DateTime RawEndTimeUTC { get; }
        
        string Duration { get; set; }
        string Genre { get; set; }
        string ReportingGenre { get; set; }
        string ReportingSubGenre { get; set; }

        string ProgramID { get; set; }

        bool Default { get; set; }
    }
}
