/*
 * Outcome of running an executable. A new result counts as successful; Fail records an error
 * message and an exception, and assigning any validation list marks a validation failure. Result
 * is true only when Fail was never called and no validation list is set. Equality uses Result, the
 * error message and the exception. Clone makes a deep copy by serializing and deserializing with
 * an IFormatter taken from the ServiceLocator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

using Microsoft.Practices.ServiceLocation;

using Galrilin.Phoenix.Core.Types;

using ResourceUtils = Galrilin.Phoenix.Core.Utils.ResourceUtils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	[Serializable()]
	public class ExecutionResult : SerializableObject, ICloneable
	{
		/// <summary>
		/// Success always returns this single instance, which has no executable info; any Fail call
		/// or setter used on it is seen by every caller that uses Success.
		/// </summary>
		static ExecutionResult()
		{
			successResult = new ExecutionResult(null);
		}

		public ObjectInfo ExecutableInfo
		{
			get { return executableInfo; }
		}

		public ExecutionResult(IExecutable executable)
		{
            // A null executable leaves ExecutableInfo null; otherwise it records the executable's
            // identifier and the local creation time.
            if (executable != null)
			executableInfo = new ObjectInfo(executable.GetObjectIdentifier(), DateTime.Now);
		}
		
		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected ExecutionResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public static ExecutionResult Success
		{
			get { return successResult; }
		}

		public bool Result
		{
			// Any assigned list makes Result false, even an empty one. Example: a new result with
			// ValidationResults set to an empty list has Result false and FailedValidation true.
			get { return (successful && validationResults == null); }
		}
		
		public bool FailedValidation
		{
			get { return validationResults != null; }
		}

		public ResourceString ErrorMessage
		{
			get { return errorMessage; }
		}

		public Exception Exception
		{
			get { return exception; }
		}


		/// <summary>
		/// Flag that indicates whether the Execution Result has any warnings.
		/// </summary>
		public bool HasWarnings
		{
			get
			{
				return !string.IsNullOrWhiteSpace(WarningMessage);
			}
		}


		private string warningMessage = string.Empty;

		/// <summary>
		/// Warning from the execution of an Executable.
		/// </summary>
		public string WarningMessage
		{
			get
			{
				// An explicit non-blank warning wins; blank or whitespace falls back to
				// DisplayableWarningMessage, so HasWarnings is true when either one has text.
				if (!string.IsNullOrWhiteSpace(warningMessage))
				{
					return warningMessage;
				}
				else
				{
					return DisplayableWarningMessage;
				}
			}
			set
			{
				warningMessage = value;
			}
		}

		public List<ValidationResult> ValidationResults
		{
			get { return validationResults; }
			set
			{
				if (value != validationResults)
					validationResults = value;
			}
		}

		public string DisplayableErrorMessage
		{
			get
			{
				System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
				messageBuilder.Append(errorMessage);

				// The exception chain is appended only when the top exception's message differs
				// from errorMessage, ignoring case. Example: "Timeout" against an exception saying
				// "timeout" gives just "Timeout", and its inner exceptions are skipped too.
				if (exception != null && string.Compare(errorMessage, exception.Message, true) != 0)
					AppendMessages(messageBuilder, exception);

				return messageBuilder.ToString();
			}
		}


        public string DisplayableWarningMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Walks the InnerException chain recursively, putting each message on a new line and using
        /// ResourceMessage for LocalizableException instances.
        /// </summary>
        private void AppendMessages(System.Text.StringBuilder builder, Exception exceptionToAppend)
		{
			if (exceptionToAppend != null)
			{
				builder.Append(Environment.NewLine);
				if (exceptionToAppend is LocalizableException)
					builder.Append((exceptionToAppend as LocalizableException).ResourceMessage);
				else
					builder.Append(exceptionToAppend.Message);

				if (exceptionToAppend.InnerException != null)
					AppendMessages(builder, exceptionToAppend.InnerException);
			}
		}

		/// <summary>
		/// Keeps whatever exception is already stored and only replaces the message.
		/// </summary>
		public void Fail(ResourceString errorMessage)
		{
			this.Fail(errorMessage, this.exception);
		}


		public void Fail(ResourceString errorMessage, Exception exception)
		{
			successful = false;
			this.errorMessage = errorMessage;
			this.exception = exception;
		}

		/// <summary>
		/// Executable info, warnings and validation list contents are not compared; validation
		/// matters only through Result.
		/// </summary>
		public override bool Equals(object obj)
		{
			ExecutionResult theResult = obj as ExecutionResult;
			if (!ReferenceEquals(theResult, null))
			{
				return object.Equals(theResult.Result, Result) && 
							object.Equals(theResult.ErrorMessage, errorMessage) && 
							object.Equals(theResult.Exception, exception);
			}
			else
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			return errorMessage.GetHashCode() ^ successful.GetHashCode();
		}

		public static bool operator==(ExecutionResult result1, ExecutionResult result2)
		{
			bool result1IsNull = ReferenceEquals(result1, null);
			bool result2IsNull = ReferenceEquals(result2, null);

			// Two nulls are equal; one null and one instance are not. ReferenceEquals avoids
			// calling this operator again.
			if (result1IsNull || result2IsNull)
				return result1IsNull && result2IsNull;
			else
				return result1.Equals(result2);
		}


		public static bool operator!=(ExecutionResult result1, ExecutionResult result2)
		{
			return !(result1 == result2);
		}
		
		#region ICloneable Members

		public object Clone()
		{
			ExecutionResult executionResult;
			MemoryStream stream = new MemoryStream();
			try
			{
				// An IFormatter must be registered with the ServiceLocator. The stream is rewound
				// before deserializing, and the finally block closes it even when serialization
				// throws.
				IFormatter formatter = ServiceLocator.Current.GetInstance<IFormatter>();
				formatter.Serialize(stream, this);

				stream.Seek(0, SeekOrigin.Begin);
				executionResult = (ExecutionResult) formatter.Deserialize(stream);
			}
			finally
			{
				stream.Close();
			}
			return executionResult;
		}
		#endregion

		#region DataMembers
		[NonSerialized]
		static ExecutionResult successResult;
		ResourceString errorMessage = ResourceString.Empty;
		Exception exception;
		/// <summary>
		/// Starts true, so a result counts as successful until Fail is called.
		/// </summary>
		bool successful = true;
		List<ValidationResult> validationResults;
		ObjectInfo executableInfo;
		#endregion
	}
}
