/*
 * Contract for a PKS-sourced object with name, type name, instance URL and LoadToTempFile, which
 * returns a string; it is also modifiable and ISerializable.
 */
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Configuration.Templates
{
    public interface IPKSSourceInformation : IObjectSource, IModifiable, ISerializable
    {
        string FullName { get; }
        string TypeName { get; }
        string InstanceURL { get; }
        string LoadToTempFile();
    }
}
