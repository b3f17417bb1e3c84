/*
 * Answers a request for reporting periods by adding every period from the FSGS reporting-period
 * set to the event argument.
 */
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    class RequestPeriodsEventHandler : IPracticesEventHandler<RequestPeriodsEventArg>
    {
        private IReportingPeriodSet _periodSet;

        public RequestPeriodsEventHandler(IReportingPeriodSet periodSet)
        {
            _periodSet = periodSet;
        }

        #region Implementation of IPracticesEventHandler<RequestPeriodsEventArg>

        public void Handle(RequestPeriodsEventArg parameter)
        {
            // All periods go in at once, with no filtering by company or date.
            parameter.Add(_periodSet.AllPeriods);
        }

        #endregion
    }
}
