/*
 * Fluent builder for update requests: each Request call appends an UpdateRequest and returns the
 * same object, and Done executes the requests in order. Each execution publishes
 * UpdateActivityReqeustEvent through the event aggregator so subscribers can supply activities,
 * which are concatenated into one list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class UpdateRequestSet : IUpdateRequestSet, IGetUpdateRequestResult
    {
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Mode given to requests added without an explicit one.
        /// </summary>
        private UpdateMode _mode;
        private List<IUpdateRequest> _requests;

        public UpdateRequestSet(IEventAggregator eventAggregator, UpdateMode mode)
        {
            _eventAggregator = eventAggregator;
            _mode = mode;
            _requests = new List<IUpdateRequest>();
        }

        IEnumerable<IUpdateRequest> IUpdateRequestSet.UpdateRequests
        {
            get { return _requests; }
        }

        IGetUpdateRequestResult IUpdateRequestSet.Request(UpdateRequestNames requestName)
        {
            _requests.Add(new UpdateRequest(requestName, _mode));
            return this;
        }

        IGetUpdateRequestResult IUpdateRequestSet.Request(UpdateRequestNames requestName, UpdateMode mode)
        {
            _requests.Add(new UpdateRequest(requestName, mode));
            return this;
        }

        IGetUpdateRequestResult IUpdateRequestSet.Request(UpdateRequestNames requestName, Func<bool> condition)
        {
            // The condition is evaluated once, when the request is added, not when Done runs.
            if (condition())
            {
                _requests.Add(new UpdateRequest(requestName, _mode));
            }

            return this;
        }

        IEnumerable<IUpdateActivity> IGetUpdateRequestResult.Done()
        {
            var updateActivities = new List<IUpdateActivity>();

            // The list is not cleared, so calling Done again publishes every request once more.
            foreach (var r in _requests)
            {
                updateActivities.AddRange(r.Execute(arg => _eventAggregator.GetEvent<UpdateActivityReqeustEvent>().Publish(arg)));
            }

            return updateActivities;
        }
    }
}
