using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// аргументы события заполнения параметров формирования отчетности
    /// </summary>
    public class FillReportingCreateParamsEventArgs
    {
        /// <summary>
        /// Module, ReportIdentifier and Company are the inputs. Handlers fill in PeriodCode and
        /// Year, and a null Year means no handler supplied one.
        /// </summary>
        public FillReportingCreateParamsEventArgs(ModuleType module, string reportIdentifier, ICompany company)
        {
            Module = module;
            ReportIdentifier = reportIdentifier;
            Company = company;
        }

        /// <summary>
        /// Модуль
        /// </summary>
        public ModuleType Module { get; }

        /// <summary>
        /// Идентификатор формы отчетности
        /// </summary>
        public string ReportIdentifier { get;  }

        /// <summary>
        /// Код периода
        /// </summary>
        public string PeriodCode { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// Компания
        /// </summary>
        public ICompany Company { get; }
    }
}
