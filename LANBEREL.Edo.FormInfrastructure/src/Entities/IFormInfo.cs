/*
 * Read-only description of one form version, used by the facade to find forms and schemas and by
 * the check service to validate documents. Only the schema description and the list of translation
 * types can be set.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.FormInfrastructure.Enums;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Edo.FormInfrastructure.Entities
{
    public interface IFormInfo
    {
        string Key { get;  }
        string KND { get; }
        /// <summary>
        /// Null when the form has no version, and detection by KND and version skips such forms.
        /// </summary>
        decimal? Version { get; }
        DateTime Start { get; }
        /// <summary>
        /// Null means the form has no end date, which is how SchemasBase reports an unspecified
        /// End.
        /// </summary>
        DateTime? End { get; }
        string SchemaResource { get; }
        string FormResource { get; }
        string Label { get; }
        IFormNameCreator NameCreator { get; }
        CheckStrategyType CheckStrategy { get; }
        IEdoReportingInfo ReportingInfo { get; }

        /// <summary>
        /// Описание схемы
        /// </summary>
        string DescriptionSchema { get; set; }

        /// <summary>
        /// Перечень типов для подстановки значений в сообщения
        /// Проверки - ФЛК
        /// </summary>
        List<TalmetraTranslationType> TalmetraTranslationTypes { get; set; }
    }
}
