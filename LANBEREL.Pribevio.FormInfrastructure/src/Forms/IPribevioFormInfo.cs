using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.TalmetraCore.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Описание одной версии формы ФСС: схема, бланк, сроки действия и вид отчетности.
    /// </summary>
    public interface IPribevioFormInfo
    {
        /// <summary>
        /// Тип документа, создаваемого по форме
        /// </summary>
        DocumentType DocumentType { get; }
        /// <summary>
        /// Тип формы ФСС
        /// </summary>
        FormType PribevioFormType { get; }
        /// <summary>
        /// Версия формы
        /// </summary>
        string Version { get; }
        /// <summary>
        /// Дата начала действия формы
        /// </summary>
        DateTime Start { get; }
        /// <summary>
        /// Дата окончания действия формы (null - действует)
        /// </summary>
        DateTime? End { get; }
        /// <summary>
        /// Схема описания ошибок ФЛК
        /// </summary>
        string DescriptionSchema { get; set; }
        List<TalmetraTranslationType> TalmetraTranslationTypes { get; set; }
        /// <summary>
        /// Имя ресурса с файлом схемы
        /// </summary>
        string SchemaResource { get; }
        /// <summary>
        /// Имя ресурса с пустым бланком
        /// </summary>
        string FormResource { get; }
        /// <summary>
        /// Имя вида отчетности
        /// </summary>
        string Label { get; }
        /// <summary>
        /// Объект для вычисления имени создаваемого файла
        /// </summary>
        IFormNameCreator NameCreator { get; }
        /// <summary>
        /// Форма может быть создана пользователем
        /// </summary>
        bool CanCreatedByUser { get; }
        /// <summary>
        /// Вид отчетности формы
        /// </summary>
        IPribevioReportingInfo ReportingInfo { get; }
    }
}
