/*
 * Run states an activity reports through IActivity.RunningStatus; Unknown is zero and the default.
 */
namespace LANBEREL.Repository.Activities.Enums
{
  public enum ActivityRunningStatus
  {
    Unknown = 0,
    During = 1,
    Completed = 2,
    Error = 3,
  }
}
