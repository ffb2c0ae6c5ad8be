/*
 * Fixed pool of background threads draining one shared queue of actions. Add enqueues an action,
 * and each thread loops forever taking and running the next one. Being background threads, they
 * don't keep the process alive and run until it ends. With a positive limit, Add blocks while that
 * many actions are waiting.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Phoenix.Core
{
    public class ThreadedWorkers
    {
        private BlockingCollection<Action> mPendingWork;

        public ThreadedWorkers(int threadCount, string threadName, int blockingCollectionLimit = -1, int threadPriorityModifier = 0)
        {
            // A limit of zero or less makes the queue unbounded.
            if (blockingCollectionLimit <= 0)
                mPendingWork = new BlockingCollection<Action>();
            else
                mPendingWork = new BlockingCollection<Action>(blockingCollectionLimit);

            for (int i = 0; i < threadCount; ++i)
            {
                var thread = new Thread(ProcessPendingWork);
                thread.IsBackground = true;
                thread.Name = threadName + " #" + i;
                // Applies the modifier to the thread's default priority and clamps the result to
                // Lowest..Highest. For example, Normal (2) with a modifier of -5 gives -3, which
                // clamps to Lowest (0).
                int priority = ((int)thread.Priority) + threadPriorityModifier;
                priority = Math.Max(priority, (int)ThreadPriority.Lowest);
                priority = Math.Min(priority, (int)ThreadPriority.Highest);
                thread.Priority = (ThreadPriority)priority;
                thread.Start();
            }
        }
        
        public void Add(Action action) => mPendingWork.Add(action);

        private void ProcessPendingWork()
        {
            while (true)
            {
                Action action;
                // Take blocks until an item is available; a null action is skipped.
                if ((action = mPendingWork.Take()) != null)
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        // An exception from one action is traced, and the thread goes on to the
                        // next action.
                        Trace.TraceError(ex.ToString());
                    }
                }
            }
        }
    }
}
