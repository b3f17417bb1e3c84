/*
 * Event data naming an update request and its mode, both read-only outside the class.
 * UpdateActivities is created empty, so receivers can add to it without a null check, and its
 * setter lets the list be replaced.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Repository.Activities
{
    public class UpdateActivityReqeustEventArgs : EventArgs
    {
        public UpdateActivityReqeustEventArgs(UpdateRequestNames requestName, UpdateMode updateMode)
        {
            RequestName = requestName;
            UpdateMode = updateMode;
            UpdateActivities = new List<IUpdateActivity>();
        }

        public UpdateRequestNames RequestName { get; private set; }
        public UpdateMode UpdateMode { get; private set; }

        public List<IUpdateActivity> UpdateActivities { get; set; }
    }
}
