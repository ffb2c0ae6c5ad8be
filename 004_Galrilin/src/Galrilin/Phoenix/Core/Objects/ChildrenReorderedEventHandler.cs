namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Raised when a child object moves to another position among its siblings.
    /// </summary>
    public delegate void ChildrenReorderedEventHandler(object sender, ChildrenReorderedEventArgs e);
}
