using System;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Marks interface definitions or object type definitions as allowing a subsequent query to look for objects that can be assigned to the marked
    /// type or interface as valid sources for a given type or object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public class AssignableAsSourceAttribute : Attribute
    {
    }
}
