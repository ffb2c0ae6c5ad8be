/*
 * Time service with lifecycle callbacks: a current time, a settable system time offset, background
 * tags, and tagged alarms that can be set, removed and queried.
 */
using System;

namespace Phoenix.Core
{
  public interface ITimeService : IApplicationLifecycleCallbacks
  {
    DateTime Now { get; }

    void AddBackgroundTags(params string[] tags);
    void RemoveBackgroundTags(params string[] tags);

    void SetSystemTimeOffset(TimeSpan offset);

    void SetAlarmAt(DateTime time, object context = null, string tag = null);
    void RemoveAlarmsWithTag(string tag);
    bool IsAlarmScheduled(string tag);
  }
}
