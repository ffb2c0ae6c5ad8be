/*
 * Exception for licensing failures that carries only a message.
 */
using System;

namespace Galrilin.Phoenix.Core.Licensing
{
    public class LicenseException : Exception
    {
        public LicenseException(string message)
            : base(message)
        {
        }        
    }
}
