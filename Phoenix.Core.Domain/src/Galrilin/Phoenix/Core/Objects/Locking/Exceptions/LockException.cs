/*
 * Thrown when locking an object that is already locked, with a message naming the current owner.
 * Every constructor passes straight through to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Locking.Exceptions
{
   public class LockException : Exception
   {
      public LockException() { }
      public LockException(string message)
         : base(message) { }
      public LockException(string message, Exception innerException)
         : base(message, innerException) { }
      protected LockException(SerializationInfo info, StreamingContext context)
         : base(info, context) { }
   }
}
