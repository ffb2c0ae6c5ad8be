/*
 * Content rating with an API value, numeric value, display text and image, comparable to other
 * ratings and linked to its previous and next ratings.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxContentRating : IComparable<IPhxContentRating>
    {
        string ApiValue { get; }

        int RatingValue { get; }

        IFormattedText DisplayValue { get; }

        ImageInfo Image { get; }

        bool Presentable { get; }

        IPhxContentRating Previous { get; }

        IPhxContentRating Next { get; }
    }
}
