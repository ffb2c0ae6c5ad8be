/*
 * Keyed registry of color, dimension and style resources. Each kind has its own Add and Get by
 * string key and is enumerated as key/value pairs. Inflate takes no arguments, and Update takes
 * another container of the same contract.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Theme
{
    public interface IPhxResourceContainer
    {
        void Inflate();

        void Update(IPhxResourceContainer container);

        void AddColor(string key, IPhxColorResource color);

        void AddDimen(string key, IPhxDimenResource dimen);

        void AddStyle(string key, IPhxStyle style);

        IPhxColorResource GetColor(string key);
        
        IPhxDimenResource GetDimen(string key);

        IPhxStyle GetStyle(string key);

        IEnumerable<KeyValuePair<string, IPhxColorResource>> Colors { get; }

        IEnumerable<KeyValuePair<string, IPhxDimenResource>> Dimens { get; }

        IEnumerable<KeyValuePair<string, IPhxStyle>> Styles { get; }
    }
}
