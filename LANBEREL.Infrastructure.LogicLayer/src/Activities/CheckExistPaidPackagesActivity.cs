/*
 * Stops an operation when a represented company has no paid packages left. It asks subscribers of
 * a Prism event for the remaining count, and reads the answer back from the argument object right
 * after Publish. If that request reports an error, it uses a locally stored paid count minus a
 * sent count obtained from a second event. Throws when the result is zero or less; it does nothing
 * for unrepresented companies or when inf:IsCERepMode is set.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;


namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class CheckExistPaidPackagesActivity : Activity
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ICompany _company;
        private readonly IApplicationSettingsService _settings;

        public CheckExistPaidPackagesActivity(IEventAggregator eventAggregator, ICompany company, IApplicationSettingsService settings)
        {
            _eventAggregator = eventAggregator;
            _company = company;
            _settings = settings;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // The check applies when the company has a representative or is itself in Represented
            // mode; otherwise InnerRun does nothing.
            if (_company.RepresentedBy != null || _company.RepresentativeMode==Repository.Enums.RepresentativeModeEnum.Represented)
            {
                if (!_settings.GetSetting<Boolean>("inf:IsCERepMode"))
                {
                    progress.ReportProgress("Проверка оплаченных пакетов...");
                    // The count is asked for the representing company when there is one, else for
                    // the company itself.
                    var requestCountArg = new RequestRepresentativePackagesInfoArg
                        {
                            RepresentativeCompany = _company.RepresentedBy ?? _company
                        };
                    _eventAggregator.GetEvent<RequestRepresentativePackagesInfoEvent>()
                                    .Publish(requestCountArg);
                    // Read right after Publish, so this relies on subscribers filling the argument
                    // during the call; if none does, the count keeps its default.
                    long countRemainingPackages = requestCountArg.CountRemainingPackages;

                    //если невозможно запросить из поставщика услуг кол-во оплаченных пакетов, берем из локального
                    if (requestCountArg.IsError)
                    {
                        var paidPackages = _settings.GetSetting<Int64>("inf:PaidPackagesCount");
                        var requestCountSended = new RequestSendedPackagesEventArg
                        {
                            Company = _company.RepresentedBy ?? _company,
                            SendedCount = 0
                        };
                        _eventAggregator.GetEvent<RequestSendedPackagesEvent>()
                                        .Publish(requestCountSended);
                        // Fallback example: a stored paid count of 100 with 100 sent gives 0,
                        // which fails the check below.
                        countRemainingPackages = paidPackages - requestCountSended.SendedCount;
                    }

                    // Zero or fewer remaining packages throw, which ends the activity with this
                    // message.
                    if (countRemainingPackages <= 0)
                    {
                        throw new Exception("У компании закончились оплаченные пакеты, отправка невозможна!");
                    }
                }
            }
        }
    }
}
