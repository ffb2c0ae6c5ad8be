/*
 * Runs an async operation again after each exception until a fixed attempt count is reached, and
 * returns the first success. The attempt counter is set only in the constructor, so calls on one
 * instance share the attempts.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    [Obsolete("Replaced this crap implementation with a nuget Package called Polly")]
    public class RetryScheduler
    {
        public const int DEFAULT_MAX_RETRIES = 3;
        private int MaxNumberOfRetries {get;set;}
        private int NumberOfRetriesPerformed {get;set;}

        public RetryScheduler (int maxRetries)
        {
            MaxNumberOfRetries = maxRetries;
            // Counting from 1 means maxRetries 3 allows exactly three attempts, and the third
            // failure is rethrown.
            NumberOfRetriesPerformed = 1;
        }

        public async Task<T> PerformAsync<T>(Func<Task<T>> action)
        {
            // Returned unchanged if maxRetries is below 1.
            var result = default(T);
            while (MaxNumberOfRetries >= NumberOfRetriesPerformed)
            {
                try
                {
                    result = await action();
                }
                catch (Exception)
                {
                    NumberOfRetriesPerformed++;
                    if (NumberOfRetriesPerformed > MaxNumberOfRetries)
                        throw;
                    continue;
                }
                // A success leaves at once; if every attempt throws, the last exception is
                // rethrown.
                break;
            }

            return result;
        }
    }
}
