using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргумент события запроса параметров печатной формы
    /// </summary>
    public class RequestReportParamsEventArg
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="module">Тип отчетности</param>
        /// <param name="reportIdentifier">Идентификатор формы, параметры печати которой нужно получить</param>
        public RequestReportParamsEventArg(ModuleType module, string reportIdentifier, DateTime forDate)
        {
            // Module, ReportIdentifier and ForDate are fixed inputs. The settable properties below
            // are the answer that handlers fill in.
            Module = module;
            ReportIdentifier = reportIdentifier;
            ForDate = forDate;
            // These start as empty arrays rather than null, so a caller that gets no answer
            // iterates over nothing. PeriodCode stays null.
            TaxpayerType = new TaxpayerTypeEnum[] { };
            TaxationSystem = new TaxationSystemEnum[] { };
            OtherTaxes = new OtherTaxesEnum[] { };
            NDS = new NDSEnum[] { };
        }
        #region Read only

        /// <summary>
        /// Тип отчетности
        /// </summary>
        public ModuleType Module { get; }

        /// <summary>
        /// Идентификатор формы
        /// </summary>
        public string ReportIdentifier { get; }

        /// <summary>
        /// Дата, к которой должны быть актуальны параметры печати
        /// </summary>
        public DateTime ForDate { get; }
        #endregion

        #region Read write

        /// <summary>
        /// Тип налогоплательщика
        /// </summary>
        public IEnumerable<TaxpayerTypeEnum> TaxpayerType { get; set; }

        /// <summary>
        /// Тип системы налогооблажения
        /// </summary>
        public IEnumerable<TaxationSystemEnum> TaxationSystem { get; set; }

        /// <summary>
        ///Другие налоги (сборы), уплата которых зависит от специального режима
        /// </summary>
        public IEnumerable<OtherTaxesEnum> OtherTaxes { get; set; }

        /// <summary>
        /// Плательщик НДС
        /// </summary>
        public IEnumerable<NDSEnum> NDS { get; set; }

        /// <summary>
        /// Код периода
        /// </summary>
        public string PeriodCode { get; set; }
        

        #endregion
    }
}
