using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
    /// <summary>
    /// Represents a data integrity error which occurs in workflow thread.
    /// </summary>
    public class WorkflowThreadIntegrityError
    {
        private ResourceString errorMessage;
        private TaskItemCollection taskItems;
        private IExecutable executable;

        /// <summary>
        /// Initializes a new instance of the WorkflowThreadIntegrityError class.
        /// </summary>
        /// <param name="errorMessage">Error message associated with this error.</param>
        /// <param name="executable">Executable object of the executable which has caused an error.</param>
        public WorkflowThreadIntegrityError(ResourceString errorMessage, IExecutable executable)
        {
            this.errorMessage = errorMessage;
            this.executable = executable;
        }

        /// <summary>
        /// Initializes a new instance of the WorkflowThreadIntegrityError class.
        /// </summary>
        /// <param name="taskItems">TaskItemCollection object containing details about non-compliance with data integrity constraints.</param>
        /// <param name="executable">Executable object of the executable which has caused an error.</param>
        public WorkflowThreadIntegrityError(TaskItemCollection taskItems, IExecutable executable)
        {
            this.taskItems   = taskItems;
            this.executable = executable;
        }

        /// <summary>
        /// Gets a description of an error.
        /// </summary>
        public ResourceString ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }

        /// <summary>
        /// Gets detailes of non-compliance with data integrity constraints.
        /// </summary>
        public TaskItemCollection TaskItems
        {
            get
            {
                return taskItems;
            }
        }

        /// <summary>
        /// Gets an object of an executable which causes non-compliance with data integrity constraints.
        /// </summary>
        public IExecutable Executable
        {
            get
            {
                return executable;
            }
        }
    }
}
