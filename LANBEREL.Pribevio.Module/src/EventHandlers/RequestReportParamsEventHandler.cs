/*
 * Fills report parameters for a Pribevio request: it finds the form info by report identifier,
 * copies its tax settings onto the event argument, and picks the period code whose schedule covers
 * the request date's month.
 */
using System.Linq;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
  internal class RequestReportParamsEventHandler : ThreadSafetyEventHandler<RequestReportParamsEventArg>
  {
    private readonly IPribevioFormInfoRepository _formSchemas;
    private readonly IPribevioReportingPeriodSheduleRepository _sheduleRep;

    public RequestReportParamsEventHandler(IPribevioFormInfoRepository formSchemas, IPribevioReportingPeriodSheduleRepository sheduleRep)
    {
      _formSchemas = formSchemas;
      _sheduleRep = sheduleRep;
    }

    /// <summary>
    /// Only requests for the Pribevio module are answered here; others are left unchanged so another
    /// handler can fill them.
    /// </summary>
    protected override void ThreadSafetyHandle(RequestReportParamsEventArg parameter)
    {
      if (parameter.Module == LANBEREL.Repository.Enums.ModuleType.Pribevio)
      {
        var info = _formSchemas.GetAllReportingInfos().FirstOrDefault(i => i.Identifier == parameter.ReportIdentifier);
        // An unknown identifier throws before any property is set.
        if (info == null) throw new System.Exception(string.Format("Не найдена информация о форме {0}", parameter.ReportIdentifier));
        parameter.OtherTaxes = info.OtherTaxes;
        parameter.TaxationSystem = info.TaxSystems;
        parameter.TaxpayerType = info.TaxpayerTypes;

        if (info.PeriodCodes != null)
        {
          // Select is lazy, so schedules are fetched only until the first match; e.g. with codes A
          // and B and ForDate in March, if A's schedule lists months 1, 4, 7, 10 and B's includes
          // 3, B's code is used.
          var period = info.PeriodCodes.Select(
              p => _sheduleRep.GetPeriodShedule(p)
          ).FirstOrDefault(
              p => p != null && p.ReportingMonths != null && p.ReportingMonths.Any(m => m.MonthNum == parameter.ForDate.Month)
          );
          // No match sets PeriodCode to null, while null PeriodCodes leave it untouched.
          parameter.PeriodCode = period?.Code;
        }
      }
    }
  }
}
