/*
 * Thrown when an unlock is tried with a password that fails verification. Every constructor passes
 * straight through to Exception, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Locking.Exceptions
{
   public class UnlockException : Exception
   {
      public UnlockException() { }
      public UnlockException(string message)
         : base(message) { }
      public UnlockException(string message, Exception innerException)
         : base(message, innerException) { }
      protected UnlockException(SerializationInfo info, StreamingContext context)
         : base(info, context) { }
   }
}
