using Galrilin.Phoenix.Core.Objects.Executable;
using System;
using System.Runtime.Serialization;


namespace Galrilin.Phoenix.Core.Workflow.Merge
{
	[Serializable]
	public class MergePointExecutionResult : ExecutionResult
	{
		/// <summary>
		/// A single success result with a null executable is shared by every caller.
		/// </summary>
		[NonSerialized] private static MergePointExecutionResult successResult;
		[NonSerialized] IMergeInsertionDefinition selectedInsertionDefinition;

		static MergePointExecutionResult()
		{
			successResult = new MergePointExecutionResult(null);
		}

		public MergePointExecutionResult(IExecutable executable) : base(executable)
		{
		}

		protected MergePointExecutionResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Returns a simple, static success result.
		/// </summary>
		/// <remarks>
		/// This is intentionally static because the success result is exactly the same regardless of the step that was executed.
		/// The executable argument is set to null.
		/// </remarks>
		public static MergePointExecutionResult Success
		{
			get { return successResult; }
		}

		/// <summary>
		/// The workflow thread that has been selected to execute at the merge point.
		/// </summary>
        public IMergeInsertionDefinition SelectedInsertionDefinition
		{
			get { return selectedInsertionDefinition; }
			set
			{
				if (value != selectedInsertionDefinition)
				{
                    selectedInsertionDefinition = value;
				}
			}
		}

	}
}
