using System;
using System.Windows.Forms;
namespace Galrilin.Phoenix.Core.Diagramming
{
    /// <summary>
    /// Transfers implementations of core control behaviour from an <seealso cref="DiagramObject"/> to a viewing control.
    /// </summary>
    public interface IControlSurrogate
    {
        /// <summary>
        /// Gets the control handle of the actual content control.
        /// </summary>
        IntPtr GetControlHandle();

        /// <summary>
        /// Gets or sets the content control.
        /// </summary>
        Control Control { get; set; }
    }
}
