/*
 * Copy parser that also supplies static copy under two levels of string keys.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxSeedCopyParser : IPhxCopyParser
    {
        Dictionary<string, Dictionary<string, IFormattedText>> StaticCopy ();        
    }
}
