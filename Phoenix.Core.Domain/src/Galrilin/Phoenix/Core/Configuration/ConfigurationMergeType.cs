/*
 * The two modes passed to IConfiguration.Merge; AddNew is the zero default.
 */
namespace Galrilin.Phoenix.Core.Configuration
{
    public enum ConfigurationMergeType
    {
        AddNew,
        AddReplace,
    }
}
