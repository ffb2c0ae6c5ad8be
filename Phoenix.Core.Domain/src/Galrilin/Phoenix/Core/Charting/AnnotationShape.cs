namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Specify the shape of an Annotation.
    /// </summary>
    public enum AnnotationShape
    {
        /// <summary>
        /// No shape.
        /// </summary>
        None = 0,

        /// <summary>
        /// A basic rectangle.
        /// </summary>
        Rectangle = 1,

        /// <summary>
        /// A filled ellipse.
        /// </summary>
        Ellipse = 2,
    }
}
