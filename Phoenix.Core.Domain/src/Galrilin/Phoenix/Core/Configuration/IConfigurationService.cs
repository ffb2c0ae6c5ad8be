/*
 * Service contract that loads, saves, clears and looks up named configurations. It also keeps
 * handler types registered by tree path, each with a merge order; the paths, types and orders can
 * be read back. It adds an IgnoreConfigurations switch and a way to show the configuration at one
 * tree path.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Configuration
{
    public interface IConfigurationService : IService
    {
        void LoadConfiguration(string name, bool common);
        void SaveConfigurations();
        void SaveConfiguration(string name);
        void ClearConfigurations();
        void ClearConfigurationHandlers();
        bool ConfigurationExists(string name);
        IConfiguration GetConfiguration(string name);
        void RegisterConfigurationHandler(string treePath, int mergeOrder, Type handlerType);
        void UnregisterConfigurationHandler(string treePath);
        List<string> GetConfigurationPaths();
        System.Type GetConfigurationHandlerType(string treePath);
        int GetConfigurationHandlerMergeOrder(string treePath);

        bool IgnoreConfigurations { get; set; }

        void ShowSpecificConfiguration(string treePath);
    }
}
