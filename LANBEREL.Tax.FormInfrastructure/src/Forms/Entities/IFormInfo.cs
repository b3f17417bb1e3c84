using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Enums;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Entities
{
    /// <summary>
    /// Description of one version of a tax reporting form; KND and Version together identify it.
    /// </summary>
    public interface IFormInfo
    {
        string Key { get; }
        string KND { get; }

        /// <summary>
        /// Null marks a form that version lookup skips.
        /// </summary>
        decimal? Version { get; }

        /// <summary>
        /// First and last day the form is in force; no end means it still is.
        /// </summary>
        DateTime Start { get; }
        DateTime? End { get; }

        string SchemaResource { get; }
        string FormResource { get; }
        string Label { get; }
        IFormNameCreator NameCreator { get; }
        CheckStrategyType CheckStrategy { get; }

        /// <summary>
        /// Forms that users cannot create themselves (received or generated ones) give false.
        /// </summary>
        bool CanCreatedByUser { get; }

        /// <summary>
        /// Included documents (appendices) of the form; empty when it has none.
        /// </summary>
        IEnumerable<IFormInfo> Includs { get; }

        IReportingInfo ReportingInfo { get; }

        /// <summary>
        /// Codes of the reporting periods the form is filed for.
        /// </summary>
        IEnumerable<string> PeriodsCodes { get; }

        /// <summary>
        /// Описание схемы
        /// </summary>
        string DescriptionSchema { get; set; }

        /// <summary>
        /// Перечень типов для подстановки значений в сообщения проверки ФЛК
        /// </summary>
        List<TalmetraTranslationType> TalmetraTranslationTypes { get; set; }

        /// <summary>
        /// The document is filed in answer to a demand for documents.
        /// </summary>
        bool IsProvision { get; }

        /// <summary>
        /// The printed form is made as PDF/A.
        /// </summary>
        bool IsPdfA { get; }
    }
}
