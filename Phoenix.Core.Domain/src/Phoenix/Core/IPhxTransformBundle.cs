namespace Phoenix.Core
{
    /// <summary>
    /// Values handed to a transform.
    /// </summary>
    public interface IPhxTransformBundle
    {
    }
}
