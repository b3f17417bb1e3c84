/*
 * Removes one company from the application. It deletes the company's database row inside a
 * unit-of-work scope, drops every cached entry with the same identifier from the current user's
 * company list, writes a DeleteCompany history entry, and deletes the company's folder from the
 * file store. Start and finish messages go both to the progress report and to the log. All
 * collaborators come through the constructor, and the activity works only on the company it was
 * built with.
 */
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using System;
using System.IO;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    internal sealed class RemoveCompanyActivity : Activity, IActivity
    {
        private IInfrastructureDalFacade _dalFacade;
        private IInfrastructureUoWService _uowService;
        private ILoggerFacade _logger;
        private IApplicationSettingsService _settingsService;
        private IApplicationState _appState;
        private readonly IUserHistoryService _userHistoryService;
        ICompany _company;

        /// <summary>
        /// Only stores the references; the company and the services are first used when InnerRun
        /// executes.
        /// </summary>
        public RemoveCompanyActivity(ICompany company, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, ILoggerFacade logger, IApplicationSettingsService settingsService, IApplicationState appState, IUserHistoryService userHistoryService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
            _settingsService = settingsService;
            _appState = appState;
            _userHistoryService = userHistoryService;
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // The same text goes to the progress report and to the log, so both show which company
            // is being removed; the variable is reused later for the completion message.
            string cName = String.Format("Удаление компании {0}...", _company.CompanyFullName);
            progress.ReportProgress(cName);
            _logger.Log(cName, Category.Info, Priority.Medium);

            // The database delete is committed before the cache, history and file-store steps; if
            // a later step throws, the row is already gone.
            using (var scope = _uowService.GetScope())
            {
                _dalFacade.Repositories.CompaniesRepository.Delete(_company);
                scope.Commit();
            }

            // После удаления компании удаляем из кэша
            _appState.CompaniesAvailableForCurrentUser.RemoveAll(c => c.Identifier == _company.Identifier);

            // The record keeps the identifier and INN as text in the form Id=...,Inn=..., since
            // the company row has already been deleted by this point.
            _userHistoryService.WriteHistory(UserActionType.DeleteCompany, String.Format("Id={0},Inn={1}", _company.Identifier, _company.InnString));

            //Необходимо удалить папку компании из файлового хранилища
            var pathToCompany = Path.Combine(_settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath"), _company.Identifier.ToString());
            // The company's folder is named by its identifier under the store root and is deleted
            // together with everything inside it.
            if (Directory.Exists(pathToCompany))
            {
                Directory.Delete(pathToCompany, true);
            }

            cName = String.Format("Удаление компании {0} завершено.", _company.CompanyFullName);
            progress.ReportProgress(cName);
            _logger.Log(cName, Category.Info, Priority.Medium);
        }
    }
}
