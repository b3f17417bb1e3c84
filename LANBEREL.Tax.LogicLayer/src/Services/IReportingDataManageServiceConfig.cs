using System.IO;
using Newtonsoft.Json;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Специфическая конфигурация управления аналитической информацией.
    /// </summary>
    public interface IReportingDataManageServiceConfig
    {
        /// <summary>
        /// Версия конфигурации, исп. для десериализации.
        /// </summary>
        System.Version Version { get; }

        /// <summary>
        /// Загрузить конфигурацию из потока.
        /// </summary>
        /// <param name="configStream">Поток конфигурации.</param>
        void LoadFrom(Stream configStream);

        /// <summary>
        /// Checks whether the configuration has rules for this form code and version before
        /// GetDocumentConfig is used.
        /// </summary>
        bool ContainsDocument(string knd, System.Version formVersion);

        /// <summary>
        /// Получить конфигурацию для документа.
        /// </summary>
        /// <param name="knd">КНД для документа</param>
        /// <param name="formVersion">Версия</param>
        /// <returns>Конфигурация для документа.</returns>
        IReportingDocumentConfig GetDocumentConfig(string knd , System.Version formVersion);
    }
}
