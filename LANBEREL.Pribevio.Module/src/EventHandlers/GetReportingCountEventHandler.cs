using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;
using LANBEREL.Pribevio.LogicLayer.Enums;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
  /// <summary>
  /// Answers a counter request by adding this module's report counts into the shared argument, so
  /// other modules can add their own counts into the same totals.
  /// </summary>
  internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
  {
    protected IPribevioReportingStatisticRepository _reportingStatistic;

    public GetReportingCountEventHandler(IPribevioReportingStatisticRepository reportingStatistic)
    {
      _reportingStatistic = reportingStatistic;
    }
    protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
    {
      // A null company list means counts for no particular company: the repository is asked once
      // with a null company instead of once per company.
      if (parameter.TargetCompanies != null)
      {
        foreach (var company in parameter.TargetCompanies)
        {
          FillCountersForCompany(company, parameter);
        }
      }
      else
      {
        FillCountersForCompany(null, parameter);
      }
    }
    private void FillCountersForCompany(Infrastructure.DAL.Entities.ICompany company, GetReportingCountEventArg parameter)
    {

      //справки, находящиеся в состоянии «Обработан без ошибок»
      long countAccepted = _reportingStatistic.GetCounter(company, CounterType.Accepted);
      //cправки, находящиеся в состоянии «Обработан с ошибками»
      long countDirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);

      //cправки, находящиеся в состоянии «Обработан с ошибкой при загрузке »
      long countError = _reportingStatistic.GetCounter(company, CounterType.Error);

      //справки, находящиеся в состоянии «Cправка передана в обработку»
      long countProcessing = _reportingStatistic.GetCounter(company, CounterType.Processing);

      //справки, находящиеся в состоянии «Отказано»
      long countRejected = _reportingStatistic.GetCounter(company, CounterType.Rejected);
      // «необработанные справки»
      long countNotProcessed = _reportingStatistic.GetCounter(company, CounterType.NotProcessed);

      // количество больничных
      long countNotices = _reportingStatistic.GetCounter(company, CounterType.Notice);

      // The Add calls accumulate, so with several target companies each counter ends up as the sum
      // over all of them.
      parameter.AddAccepted(countAccepted);
      parameter.AddDirty(countDirty);
      parameter.AddError(countError);
      parameter.AddProcessing(countProcessing);
      parameter.AddRejected(countRejected);
      parameter.AddNotProcessed(countNotProcessed);
      parameter.AddNoticeCount(countNotices);



      //    “Принятые” справки = количество справок в статусе “Обработан без ошибок” +  количество справок в статусе “Отказано”
      long countNotViewed = countAccepted + countRejected;
      // The "not viewed" figure is accepted plus rejected, e.g. 5 accepted and 2 rejected give 7.
      parameter.AddNotViewed(countNotViewed);

      // Количество “Обработанных” = количество “Справок в статусе Обработан без ошибок” + количество “Справок в статусе Обработан с ошибками”) + количество “Справок в статусе Обработан с ошибкой при загрузке”
      //    + “Справки в статусе Cправка передана в обработку” + количество “Справок в статусе Отказано” + количество не обработанных справок + количество больничных    
      var countTotal = countNotViewed + countError + countDirty + countProcessing + countNotProcessed + countNotices;


      // The total reuses the not-viewed sum, so accepted and rejected are each counted once, e.g.
      // 7 + 1 error + 3 dirty + 0 processing + 4 not processed + 2 notices = 17.
      parameter.AddTotal(countTotal);
    }
  }
}
