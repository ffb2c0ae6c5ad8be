/*
 * Configuration-observing service that resolves ratings from API values and supplies default,
 * unset and presentation ratings plus an integer prohibitive rating.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxContentRatingService : IPhxConfigurableService, IPhxConfigurationObserver
    {
        IPhxContentRating RatingForApiValue(string apiValue);
        IPhxContentRating DefaultParentalRating();
        IPhxContentRating UnsetParentalRating();
        List<IPhxContentRating> PresentationRatings();
        int ProhibitiveRating();
    }
}
