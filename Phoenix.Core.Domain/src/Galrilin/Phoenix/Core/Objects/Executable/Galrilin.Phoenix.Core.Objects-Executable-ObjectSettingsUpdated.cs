/*
 * Carries the type name of an object whose settings changed, exposed through a get-only property.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public class ObjectSettingsUpdated
    {
        public ObjectSettingsUpdated(string objectTypeName)
        {
            ObjectTypeName = objectTypeName;
        }

        public string ObjectTypeName { get; }
    }
}
