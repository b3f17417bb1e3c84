namespace LANBEREL.Infrastructure.LogicLayer
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Repository;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Объект, выполняющий полный импорт компании с использованием сертификата.
    /// </summary>
    public class CompanyImporter : ICompanyImporter
    {
        /// <summary>
        /// Optional. When it is null, the representative step is skipped and the company is never
        /// treated as a representative.
        /// </summary>
        private IConnectionImporter<IConnectionRepresentativeActivity> _repConnImporter;
        /// <summary>
        /// Run in insertion order after the representative step, because each one needs the
        /// isRepresentative flag.
        /// </summary>
        private List<IConnectionImporter<IConnectionImportActivity>> _connectionImporters;
        private IGetCompanyParametersActivity _companyImportActivity;
        private IInfrastructureActivitiesSet _activitySet;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CompanyImporter"/>.
        /// </summary>
        /// <param name="activitySet">Набор операций, которые будут выполнятся при импорте.</param>
        public CompanyImporter(IInfrastructureActivitiesSet activitySet)
        {
            _connectionImporters = new List<IConnectionImporter<IConnectionImportActivity>>();
            _activitySet = activitySet;
        }

        /// <summary>
        /// Данные с информацией о ведомстве
        /// </summary>
        public CompanyData CompanyDataFromCRM { get; set; }

        /// <summary>
        /// Устанавливает импортера данных о представителе.
        /// </summary>
        /// <param name="repConnImporter">Импортер данных о представителе.</param>
        public void SetRepConnImporter(IConnectionImporter<IConnectionRepresentativeActivity> repConnImporter)
        {
            _repConnImporter = repConnImporter;
        }

        /// <summary>
        /// Добавляет импортера данных конкретного ведомства.
        /// </summary>
        /// <param name="connectionImporter">Импортер данных представителя.</param>
        public void AddConnectionImporter(IConnectionImporter<IConnectionImportActivity> connectionImporter)
        {
            _connectionImporters.Add(connectionImporter);
        }

        /// <summary>
        /// Выполняет импорт компании с использованием сертификата.
        /// </summary>
        /// <param name="cert">Сертификат доступа к данным.</param>
        /// <param name="progressReport">Синглтон, в котором будет лежать состояние отчета.</param>
        /// <param name="importResultAction">Действие, выполняющееся в случае завершения импорта.</param>
        /// <param name="createModalRegion">Создать модальный регион для диалогов на случаи, если неопределленное ведомство будет выбирать компанию</param>
        public void Import(X509Certificate2 cert, IProgressReport progressReport, Action<ImportCompanyStatus, CompositCompanyAndModulEventArgs> importResultAction, Func<string> createModalRegion)
        {
            // A new parameters activity is taken for every call, so the results of an earlier
            // import are not reused.
            _companyImportActivity = _activitySet.GetCompanyParametersActivity(cert);
            _companyImportActivity.Run(progressReport);

            // если операция останавливаться, то больше ничего не делаем.
            if (_companyImportActivity.IsHalted)
            {
                importResultAction(ImportCompanyStatus.NoCompanyForImport, null);
                return;
            }

            // если операция закончилась неудачей, то запрещаем выбор модуля и компании
            if (_companyImportActivity.Company == null)
            {
                importResultAction(ImportCompanyStatus.Error, null);
                return;
            }

            // Stored on the importer so callers can read it after Import returns, even when no
            // agency settings were found.
            CompanyDataFromCRM = _companyImportActivity.CompanyDataFromCRM;
            var parameters = _companyImportActivity.AdditionalParams;

            // если есть импортер представителя, то скачиваем параметры представителя
            bool hasParameters = false;
            // The representative step must run before the agency importers because it decides
            // isRepresentative, which they use.
            if (_repConnImporter != null)
            {
                _repConnImporter.ImportActivity.Configure(cert, parameters, createModalRegion);
                _repConnImporter.ImportActivity.Run(progressReport);
                // Any single importer that yields settings makes the whole import a success.
                hasParameters = hasParameters || _repConnImporter.ImportActivity.HasParameters;
            }

            // если компания представитель, то для будущей инициализации компании данный флаг нужно проставить
            bool isRepresentative = _repConnImporter != null ? _repConnImporter.ImportActivity.IsRepresentative : false;
            if (isRepresentative)
            {
                // Both the company and the composite object are set, so they agree on the mode for
                // later initialisation.
                _companyImportActivity.Company.RepresentativeMode = _companyImportActivity.CompositCompanyAndModul.RepresentativeMode = RepresentativeModeEnum.Representative;
            }

            // параметры данных конкретного ведомства для представителя и не для представителя разные, управляется параметром isRepresentative
            foreach (var connectionImporter in _connectionImporters)
            {
                connectionImporter.ImportActivity.Configure(cert, isRepresentative, parameters, createModalRegion);
                connectionImporter.ImportActivity.Run(progressReport);
                hasParameters = hasParameters || connectionImporter.ImportActivity.HasParameters;
            }

            // проверяем получили ли мы хоть какие-нибудь данные для доступа к ведомству.
            if (hasParameters)
            {
                importResultAction(ImportCompanyStatus.Success, _companyImportActivity.CompositCompanyAndModul);
            }
            else
            {
                // When no settings were found but CRM data exists, the method returns without
                // calling importResultAction and without reporting an error.
                if (CompanyDataFromCRM == null)
                {
                    progressReport.ReportError("Для компании не найдено ведомств для импорта.");
                    importResultAction(ImportCompanyStatus.Error, null);
                }
            }
        }
    }
}
