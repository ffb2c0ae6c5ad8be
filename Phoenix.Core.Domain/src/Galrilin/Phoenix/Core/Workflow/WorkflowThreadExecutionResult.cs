using System;

using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Workflow
{
    /// <summary>
    /// Represents result of execution of workflow thread.
    /// </summary>
    public class WorkflowThreadExecutionResult
    {
        /// <summary>
        /// One shared success instance, built once in the static constructor with no executable
        /// attached.
        /// </summary>
        private static WorkflowThreadExecutionResult successResult;
        private ExecutionResult executableResult;
        private IExecutable executable;

        static WorkflowThreadExecutionResult()
        {
            successResult = new WorkflowThreadExecutionResult(ExecutionResult.Success, null);
        }

        /// <summary>
        /// Initializes a new instance of the WorkflowThreadExecutionResult class.
        /// </summary>
        public WorkflowThreadExecutionResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WorkflowThreadExecutionResult class.
        /// </summary>
        /// <param name="executableResult">Execution result of executing object.</param>
        /// <param name="executable">Executable object which produced results.</param>
        public WorkflowThreadExecutionResult(ExecutionResult executableResult, IExecutable executable)
        {
            this.executable = executable;
            this.executableResult = executableResult;
        }

        /// <summary>
        /// Gets a success result of thread execution.
        /// </summary>
        public static WorkflowThreadExecutionResult Success
        {
            get
            {
                return successResult;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if workflow thread was executed successfully.
        /// </summary>
        public bool Result
        {
            get
            {
                // A result with no ExecutionResult, such as one from the parameterless
                // constructor, counts as success.
                return executableResult == null || executableResult.Result;
            }
        }

        /// <summary>
        /// Gets an executable object which has generated execution result.
        /// </summary>
        public IExecutable Executable
        {
            get
            {
                return executable;
            }
        }

        /// <summary>
        /// Gets execution result of Executable.
        /// </summary>
        public ExecutionResult ExecutableResult
        {
            get
            {
                return executableResult;
            }
        }

        #region Overrides

        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        /// <param name="obj">An object to compare.</param>
        /// <returns>Returns value indicating if this object equals object given in the obj parameter.</returns>
        public override bool Equals(object obj)
        {
            // Two results are equal when their ExecutionResult values are equal by object.Equals;
            // the executable is not compared.
            if (obj == null || !(obj is WorkflowThreadExecutionResult)) return false;

            return object.Equals(((WorkflowThreadExecutionResult)obj).ExecutableResult, executableResult);
        }

        /// <summary>
        /// Gets hash code of the current object.
        /// </summary>
        /// <returns>Hash code of the current object.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the object's identity and not from the value Equals compares, so
            // results that are equal can still hash differently.
            return base.GetHashCode();
        }

        #endregion
    }
}
