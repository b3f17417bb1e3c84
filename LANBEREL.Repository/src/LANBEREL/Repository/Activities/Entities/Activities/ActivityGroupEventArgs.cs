/*
 * Carries a group's name and its final result; UpdateActivityScheduler raises it at most once per
 * group in each run.
 */
using System;
using LANBEREL.Repository.Activities.Enums;

namespace LANBEREL.Repository.Activities.Entities.Activities
{
    public class ActivityGroupEventArgs : EventArgs
    {
        public readonly UpdateActivityGroupName GroupName;
        public readonly ActivityCompleteResult Result;

        public ActivityGroupEventArgs(UpdateActivityGroupName groupName, ActivityCompleteResult result)
        {
            GroupName = groupName;
            Result = result;
        }
    }
}
