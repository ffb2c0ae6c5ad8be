/*
 * Outcome of a validation: valid unless it carries a non-empty error message. Validity is derived
 * rather than set: the message constructor and the ErrorMessage setter both recompute it, treating
 * null and ResourceString.Empty as valid. A shared valid instance is created lazily under a lock,
 * and equality compares both validity and message.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    [Serializable]
    public class ValidationResult : SerializableObject
    {
        #region Fields (2) 

        /// <summary>
        /// True by default, so the parameterless constructor yields a valid result with a null
        /// message.
        /// </summary>
        private bool isValid = true;
        [NonSerialized]
        private static ValidationResult validResult;
        [NonSerialized]
        private static object lockObject = new Object();
        private ResourceString errorMessage;

        #endregion Fields 

        #region Constructors (3) 

        public ValidationResult()
        {
        }

        public ValidationResult(ResourceString errorMessage)
        {
            this.errorMessage = errorMessage;
            // Example: a null or empty message gives IsValid true, and any other message gives
            // false.
            isValid = this.errorMessage == null || this.errorMessage == ResourceString.Empty;
        }

        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected ValidationResult(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors 

        #region Properties (3) 

        public ResourceString ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                if (value != errorMessage)
                {
                    errorMessage = value;
                    // Validity follows every change of the message, so setting a message back to
                    // null makes the result valid again.
                    isValid = (errorMessage == null || errorMessage == ResourceString.Empty);
                }
            }
        }

        public bool IsValid
        {
            get { return isValid; }
        }

        public static ValidationResult ValidResult
        {
            get
            {
                // Checked outside the lock for the common case and again inside it, so two threads
                // racing on first use still create only one instance.
                if (validResult == null)
                {
                    lock (lockObject)
                    {
                        if (validResult == null)
                        {
                            validResult = new ValidationResult();
                        }
                    }
                }
                return validResult;
            }
        }

        #endregion Properties 

        #region Methods (2) 

        // Public Methods (2) 

        public override bool Equals(object obj)
        {
            bool equals = false;
            ValidationResult valResult = obj as ValidationResult;
            if (valResult != null)
            {
                // Two results are equal when their validity and message match, for example two
                // valid results with null messages; Object.Equals handles a null message on either
                // side.
                equals = isValid.Equals(valResult.IsValid) && Object.Equals(errorMessage, valResult.ErrorMessage);
            }
            return equals;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Methods 
    }
}
