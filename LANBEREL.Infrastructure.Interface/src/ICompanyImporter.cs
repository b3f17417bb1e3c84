using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Resources.Common;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Представляет импортер компании.
    /// </summary>
    public interface ICompanyImporter
    {
        /// <summary>
        /// Устанавливает импортер активности получения данных представителя.
        /// Если метод не вызывается, то не будет выполняться получение данных представителя.
        /// </summary>
        /// <param name="repConnImporter">Импортер активности получения данных представителя</param>
        void SetRepConnImporter(IConnectionImporter<IConnectionRepresentativeActivity> repConnImporter);

        /// <summary>
        /// Добавляет импортер активности получения данных компании.
        /// </summary>
        /// <param name="connectionImporter"></param>
        void AddConnectionImporter(IConnectionImporter<IConnectionImportActivity> connectionImporter);

        /// <summary>
        /// Запускает процесс импорта компании.
        /// </summary>
        /// <param name="cert">Сертификат, на основе которого создается компания.</param>
        /// <param name="importResultAction">Callback метод с результатом процедуры.</param>
        /// <param name="createModalRegion">Создание диалогового окна (после получения ответа на запрос)</param>
        void Import(X509Certificate2 cert, IProgressReport progressReport, Action<ImportCompanyStatus, CompositCompanyAndModulEventArgs> importResultAction, Func<string> createModalRegion);

        /// <summary>
        /// Данные из CRM по компании, полученные во время импорта
        /// <remarks>
        /// Обязательное требование:
        /// готовое значение должно быть доступно только после выполнения метода Import
        /// </remarks>
        /// </summary>
        CompanyData CompanyDataFromCRM { get; set; }
    }
}
