/*
 * Declares how child configuration handlers are managed under a parent: looked up by name, then
 * selected, added or removed.
 */
namespace Galrilin.Phoenix.Core.Configuration
{
    public interface IConfigurationDynamicChildrenHandler
        {
        IConfigurationHandler GetChild(string name);
        void SelectChild(IConfigurationHandler handler);
        void AddChild(IConfigurationHandler handler);
        void RemoveChild(IConfigurationHandler handler);
    }
}
