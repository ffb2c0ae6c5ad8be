/*
 * A Task that carries a numeric priority, fixed at construction. Like any Task built through its
 * constructor, it starts out unstarted, so something must start or schedule it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public class PriorityTask : Task
    {
        public long Priority { get; private set; }

        public PriorityTask(long priority, Action action, TaskCreationOptions options = TaskCreationOptions.None)
            : base(action, options)
        {
            Priority = priority;
        }

        public PriorityTask(long priority, Action action, CancellationToken cancellationToken, TaskCreationOptions options = TaskCreationOptions.None)
            : base(action, cancellationToken, options)
        {
            Priority = priority;
        }
    }
}
