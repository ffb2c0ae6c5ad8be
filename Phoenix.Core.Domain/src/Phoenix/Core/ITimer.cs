/*
 * Disposable timer that raises Elapsed, with interval and auto-reset settings and start, stop,
 * reset and cancel controls.
 */
using System;

namespace Phoenix.Core
{
  delegate void TimerCallback(Object state);

  public interface ITimer : IDisposable
  {
    event EventHandler Elapsed;

    int Interval {get;set;}
    bool AutoReset {get; set;}

    void Start();
    void Stop();
    void Reset();
    void Cancel();
  }
}
