using System;

namespace Galrilin.Phoenix.Core.Tasking
{
    /// <summary>
    /// Data of the end of a batch process.
    /// </summary>
    public class BatchProcessCompleteEventArgs : EventArgs
    {
    }
}
