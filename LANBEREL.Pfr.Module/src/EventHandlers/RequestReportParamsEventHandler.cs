/*
 * Fills report parameters for a PFR form. It finds the form's info by identifier and copies its
 * tax attributes into the event argument. It then picks a period code from the form's period
 * schedules using the month of ForDate. Requests for other modules are left untouched.
 */
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Utility.Prism;
using System;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события RequestReportParamsEvent
    /// </summary>
    internal class RequestReportParamsEventHandler : ThreadSafetyEventHandler<RequestReportParamsEventArg>
    {
        /// <summary>
        /// Создает новый класс RequestReportParamsEventHandler
        /// </summary>
        public RequestReportParamsEventHandler(IPfrFormInfoRepository formSchemas, IPfrReportingPeriodSheduleRepository sheduleRep)
        {
            _formSchemas = formSchemas;
            _sheduleRep = sheduleRep;
        }

        /// <summary>
        /// Вызывает обработку события в безопасном потоке.
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        protected override void ThreadSafetyHandle(RequestReportParamsEventArg parameter)
        {
            if (parameter.Module == LANBEREL.Repository.Enums.ModuleType.Pfr)
            {
                // All reporting infos are fetched and scanned on every call. An unknown form
                // identifier throws instead of leaving the parameters empty.
                var info = _formSchemas.GetAllReportingInfos().FirstOrDefault(i => i.Identifier == parameter.ReportIdentifier);
                if (info == null)
                    throw new  Exception(string.Format("Не найдена информация о форме {0}", parameter.ReportIdentifier));
                
                parameter.OtherTaxes = info.OtherTaxes;
                parameter.TaxationSystem = info.TaxSystems;
                parameter.TaxpayerType = info.TaxpayerTypes;
                // When the form has no period codes, PeriodCode keeps whatever value the argument
                // already had.
                if (info.PeriodCodes != null)
                {
                    // Codes are mapped to schedules in order, and the first schedule that lists
                    // ForDate's month wins. For example, if codes A and B both list month 3, a
                    // March date gets A's code. When no schedule matches, PeriodCode becomes null.
                    parameter.PeriodCode = info.PeriodCodes.Select(p => _sheduleRep.GetPeriodShedule(p))
                        .FirstOrDefault(p => p != null && p.ReportingMonths != null && p.ReportingMonths.Any(m => m.MonthNum == parameter.ForDate.Month)
                                            )?.Code;
                }
            }
        }
        /// <summary>
        /// Хранилище схем форм
        /// </summary>
        private readonly IPfrFormInfoRepository _formSchemas;

        /// <summary>
        /// Shedule repository
        /// </summary>
        private readonly IPfrReportingPeriodSheduleRepository _sheduleRep;
    }
}
