namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// A collection that tracks whether it has been modified.
    /// </summary>
    public interface IModifiableCollection : IModifiable
    {
    }
}
