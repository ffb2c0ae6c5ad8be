/*
 * Source that applies its data to a configuration storage and signals when it changes.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxConfigurationDataSource
    {
        event EventHandler DataSourceChanged;

        void Apply(IPhxConfigurationStorage store);
    }
}
