namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// The IClonable interface defines methods used to clone an object of type <typeparamref name="T"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IClonable<T>
    {
        /// <summary>
        /// Creates a deep copy of the current object
        /// </summary>
        T Clone();
    }
}
