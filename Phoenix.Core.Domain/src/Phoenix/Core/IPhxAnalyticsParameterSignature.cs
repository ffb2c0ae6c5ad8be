/*
 * Describes one analytics parameter by its logged name, static value and serialisation type.
 */
namespace Phoenix.Core
{
    public interface IPhxAnalyticsParameterSignature
    {
        string LogName { get; }
        string StaticValue { get; }

        PhxParamSerialisationType Serialisation { get; }
    }
}
