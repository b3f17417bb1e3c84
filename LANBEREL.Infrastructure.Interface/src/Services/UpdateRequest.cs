/*
 * Pairs an update request name with a mode. Execute passes both to a caller-supplied callback in a
 * fresh argument object and returns the update activities the callback stored there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class UpdateRequest : IUpdateRequest
    {
        protected UpdateRequestNames _requestName;
        protected UpdateMode _mode;

        public UpdateRequest(UpdateRequestNames requestName, UpdateMode mode)
        {
            _requestName = requestName;
            _mode = mode;
        }

        public UpdateRequestNames Name
        {
            get { return _requestName; }
        }

        public IEnumerable<IUpdateActivity> Execute(Action<UpdateActivityReqeustEventArgs> UpdateActivityReqeust)
        {
            var arg = new UpdateActivityReqeustEventArgs(_requestName, _mode);
            UpdateActivityReqeust(arg);
            // The callback must fill UpdateActivities before it returns; whatever the property
            // then holds is returned unchanged.
            return arg.UpdateActivities;
        }
    }
}
