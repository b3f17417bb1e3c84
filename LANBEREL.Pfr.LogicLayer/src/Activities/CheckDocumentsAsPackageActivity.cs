/*
 * Checks a set of documents as one package and stores the outcome in IsDocumentValid. All
 * documents must carry a single registration number. That number is used to look up an available
 * connection inside a read-committed unit of work. The pack validation service then builds a
 * validator bound to the connection's registration number and runs it over the whole set. Each
 * failure along the way, including thrown exceptions, is reported through the progress object
 * instead of escaping, and IsDocumentValid is left false on every path that does not reach the
 * validator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Действие проверки документов в пакете
    /// </summary>
    public class CheckDocumentsAsPackageActivity : LANBEREL.Repository.Activities.Activity, IDocumentCheckActivity
    {
        #region Поля
        /// <summary>
        /// Документы
        /// </summary>
        protected IEnumerable<IDocumentInfo> _documents;
        /// <summary>
        /// Сервис валидации пакетов
        /// </summary>
        protected IPackValidationService _packValidationService;
        /// <summary>
        /// Метод запроса информации у пользователя
        /// </summary>
        protected Func<string, UserDialogResult> _userConfirm;
        /// <summary>
        /// Фасад доступа к данным
        /// </summary>
        protected IPfrDalFacade _dalFacade;
        /// <summary>
        /// Сервис управления единицами работы
        /// </summary>
        protected IPfrUoWService _uowService;
        /// <summary>
        /// Показывать результат проверки или нет
        /// </summary>
        protected bool _displayCheckResults;
        #endregion

        #region Конструкторы

        /// <summary>
        /// Stores the dependencies as given; _displayCheckResults keeps its default false until
        /// SetShowCheckResultsTo is called.
        /// </summary>
        public CheckDocumentsAsPackageActivity(IEnumerable<IDocumentInfo> documents, IPackValidationService packValidationService,
                                               Func<string, UserDialogResult> userConfirm, IPfrDalFacade dalFacade,
                                               IPfrUoWService uowService)
        {
            _documents = documents;
            _packValidationService = packValidationService;
            _userConfirm = userConfirm;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        #endregion

        #region Implementation of IDocumentCheckActivity

        /// <summary>
        /// Документы проверены успешно?
        /// </summary>
        public bool? IsDocumentValid { get; private set; }

        #endregion

        #region Переопределенные методы
        /// <summary>
        /// Выполнить действие
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                progress.ReportProgress(Text.StartCheckExchange.SetParams(""));
                // Set before any check so every early exit (mixed numbers, no connection,
                // exception) leaves the result false rather than null.
                IsDocumentValid = false;
                //Регистрационный номер компании,подавшей документы
                IConnection localCompany = null;
                // Grouping leaves one group per distinct registration number, so a count of
                // exactly one means every document shares the same number; for example numbers A,
                // A, A give one group keyed A, while A, B give two groups and fall to the
                // mixed-connections error, and an empty document set gives zero groups and takes
                // that same error branch.
                var reqRegNumbers = _documents.Select(d => d.RegNumber).GroupBy(d => d).ToList();
                if (reqRegNumbers.Count == 1)
                {
                    // The scope covers only the connection lookup; validation below runs after the
                    // scope is disposed.
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitedScope))
                    {
                        // Only connections marked available are considered; if several match, the
                        // first returned is used, and none leaves localCompany null for the
                        // not-found error.
                        localCompany = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                                                                                              {
                                                                                                  RegNumber = reqRegNumbers[0].Key,
                                                                                                  IsAvailable = true
                                                                                              }).FirstOrDefault();
                    }
                    if (localCompany != null)
                    {
                        // The validator is keyed by the registration number stored on the
                        // connection, not the one read from the documents, and the user-confirm
                        // callback is passed through unchanged; each message the validator sends
                        // to the error callback is wrapped in an Exception and reported as a
                        // progress error while validation runs.
                        var validator = _packValidationService.GetValidator(localCompany.RegistrationNumber,
                                                                            CheckerMode.None,
                                                                            _userConfirm,
                                                                            x =>
                                                                                {
                                                                                    progress.ReportError(new Exception(x));
                                                                                });
                        IncorrectPackException exception;
                        // The returned flag becomes the result as is; the out exception only
                        // decides whether the end message or an error is reported.
                        IsDocumentValid = validator.Validate(_documents, out exception);
                        if (exception == null)
                            progress.ReportProgress(Text.EndCheckExchange);
                        else
                            progress.ReportError(exception);
                        
                    } else
                    {
                        progress.ReportError(new Exception(Text.ConnectionForFileNotFound));
                    }
                } else
                {
                    progress.ReportError(new Exception(Text.DifferemntConnectionsOnImport));
                }
            } catch (Exception e)
            {
                // Any exception from the lookup or the validator resets the result to false and is
                // reported, not rethrown, so InnerRun itself does not fail.
                IsDocumentValid = false;
                progress.ReportError(e);
            }
            
        }
        #endregion

        #region Implementation of IDocumentCheckActivity

        /// <summary>
        /// Задание настройки отображения результатов получения
        /// </summary>
        /// <param name="yesNoValue"></param>
        public void SetShowCheckResultsTo(bool yesNoValue)
        {
            _displayCheckResults = yesNoValue;
        }

        public void SetShowModalAction(Action<string> showModal)
        {
        }

        public void SetUserDialogRequest(Action<string> userDialog)
        {
        }

        #endregion
    }
}
