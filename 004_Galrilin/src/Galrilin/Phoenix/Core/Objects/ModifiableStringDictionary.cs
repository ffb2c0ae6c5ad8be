using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Named text values of an object.
    /// </summary>
    public class ModifiableStringDictionary : Dictionary<string, string>
    {
    }
}
