/*
 * Accumulates reporting periods from handlers, one at a time or as a sequence, into a list that
 * starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestPeriodsEventArg : EventArgs
    {
        private List<IReportingPeriod> _periods;

        public RequestPeriodsEventArg()
        {
            _periods = new List<IReportingPeriod>();
        }

        /// <summary>
        /// Exposes the live list as a sequence, so it reflects every later Add call.
        /// </summary>
        public IEnumerable<IReportingPeriod> Periods
        {
            get { return _periods.AsEnumerable(); }
        }

        public void Add(IReportingPeriod period)
        {
            _periods.Add(period);
        }

        /// <summary>
        /// Keeps duplicates and keeps the order of the arguments.
        /// </summary>
        public void Add(IEnumerable<IReportingPeriod> periods)
        {
            _periods.AddRange(periods);
        }
    }
}
