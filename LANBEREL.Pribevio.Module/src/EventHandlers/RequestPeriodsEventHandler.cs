/*
 * Answers a periods request by adding every period from the injected period set to the event
 * argument, with no filtering by company or date.
 */
using LANBEREL.Utility.Prism;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
  internal class RequestPeriodsEventHandler : IPracticesEventHandler<RequestPeriodsEventArg>
  {
    private IReportingPeriodSet _periodSet;

    public RequestPeriodsEventHandler(IReportingPeriodSet periodSet)
    {
      _periodSet = periodSet;
    }
    public void Handle(RequestPeriodsEventArg parameter)
    {
      parameter.Add(_periodSet.AllPeriods);
    }
  }
}
