/*
 * A disposable holder of a job's raw byte payload that can be cleared.
 */
#region Namespaces

using System;

#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public interface IJobData : IDisposable
	{
		byte[] Data { get; set; }
		void Clear();

		bool Disposed { get;  }
	}
}
