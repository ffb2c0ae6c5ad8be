/*
 * Holds which modal button was chosen, in a settable property.
 */
using System;

namespace Galrilin.Phoenix.Core.Authentication.Constants
{
    public class ModalResult
    {
        public ModalButton Action { get; set; }
    }
}
