using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Специфическая конфигурация для документа внутри конфигурации <see cref="IReportingDataManageServiceConfig"/>.
    /// </summary>
    public interface IReportingDocumentConfig
    {
        /// <summary>
        /// Источники данных для заполнения.
        /// </summary>
        /// <returns>Список источников.</returns>
        IEnumerable<ISourceReportingData> GetSourceReportingDatas();

        /// <summary>
        /// Группы для целевого заполнения.
        /// </summary>
        /// <returns>Список групп.</returns>
        IEnumerable<IObjectiveRuleGroup> GetObjectiveRuleGroups();

        /// <summary>
        /// Получить путь по уникальному идентификатору.
        /// </summary>
        /// <param name="id">Уникальный идентификатор.</param>
        /// <returns>Путь в документе.</returns>
        string GetSourcePathByID(short id);

        /// <summary>
        /// Используется ли период.
        /// </summary>
        bool? IsUsePeriod { get; }

        /// <summary>
        /// Доступные коды периодов.
        /// </summary>
        IEnumerable<string> AvailablePeriodCodes { get; }

        /// <summary>
        /// Код формы
        /// </summary>
        string KND { get; }

        /// <summary>
        /// Версия формы
        /// </summary>
        string FormVersion { get; }
    }
}
