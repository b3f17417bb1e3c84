/*
 * Fills the report parameters the caller needs for one tax reporting form. The form is looked up
 * by identifier among the form schemas' reporting infos, and its other taxes, taxation systems and
 * taxpayer types are copied onto the argument. Next, its period codes are resolved through the
 * schedule repository to choose the period code for the requested date. Requests for other modules
 * are left untouched.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.ReportingShedule;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using System;
using System.Linq;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса параметров отчета
    /// </summary>
    class RequestReportParamsEventHandler : ThreadSafetyEventHandler<RequestReportParamsEventArg>
    {
        //ссылка на фасад форм
        private readonly IFormSchemasFacade _formSchemas;
        //ссылка на репозиторий расписаний 
        private readonly ITaxReportingPeriodSheduleRepository _sheduleRep;

        /// <summary>
        /// конструктор
        /// </summary>
        public RequestReportParamsEventHandler(IFormSchemasFacade formSchemas, ITaxReportingPeriodSheduleRepository sheduleRep)
        {
            _formSchemas = formSchemas;
            _sheduleRep = sheduleRep;
        }

        /// <summary>
        /// обработка события
        /// </summary>
        protected override void ThreadSafetyHandle(RequestReportParamsEventArg parameter)
        {
            // Only Tax requests are answered; the argument is returned unchanged for any other
            // module.
            if (parameter.Module == LANBEREL.Repository.Enums.ModuleType.Tax)
            {
                var reportingId = parameter.ReportIdentifier;
                var reportingInfo = _formSchemas
                    .GetReportingInfos()
                    .FirstOrDefault(i => i.Identifier == reportingId);
                // An identifier with no matching form throws instead of leaving the parameters
                // empty.
                if(reportingInfo == null)
                    throw new Exception(string.Format("Не найдена информация о форме {0}", reportingId));

                parameter.OtherTaxes = reportingInfo.OtherTaxes;
                parameter.TaxationSystem = reportingInfo.TaxSystems;
                parameter.TaxpayerType = reportingInfo.TaxpayerTypes;

                //определение значения для отчетного месяца, с заполнением шаблонов формирования имен.
                if (reportingInfo.PeriodCodes != null)
                {
                    // The chosen code comes from the first schedule, in PeriodCodes order, whose
                    // reporting months include ForDate's month. For example, if the first schedule
                    // lists months 3, 6, 9 and 12, the second lists months 1 to 12, and ForDate is
                    // in June, the first code wins. If no schedule matches, PeriodCode is set to
                    // null. If PeriodCodes itself is null, PeriodCode is left as it was.
                    parameter.PeriodCode = reportingInfo.PeriodCodes
                            .Select(p => _sheduleRep.GetPeriodShedule(p))
                            .FirstOrDefault(p => p != null && p.ReportingMonths != null
                                &&
                                p.ReportingMonths.Any(m => m.MonthNum == parameter.ForDate.Month)
                            )?.Code;
                }

            }
        }

    }
}
