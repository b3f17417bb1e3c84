/*
 * Common contract for the activities the schedulers run: Run takes a progress report, Halt pairs
 * with IsHalted, and NeedDisplayPercent carries percent recalculation.
 */
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.ProgressReport;
using System;

namespace LANBEREL.Repository.Activities
{
  public interface IActivity
  {
    void Run(IProgressReport progress);
    void Halt();

    string Name { get; }
    bool IsHalted { get; }

    event EventHandler<PercentRecalcEventArgs> NeedDisplayPercent;

    ActivityRunningStatus RunningStatus { get; }
  }
}
