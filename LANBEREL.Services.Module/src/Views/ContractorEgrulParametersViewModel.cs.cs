/*
 * Lets the user order, check, open and remove EGRUL statements for one contractor and writes the
 * resulting list back to storage. Setup stores the contractor getter, builds the commands,
 * subscribes to subsystem errors, loads the stored statements into EgrulStatements and registers
 * the cancel and save callbacks. Each request first gets a certificate through ChooseCertForEgrul
 * and then starts a query on the EGRUL subsystem. Result callbacks build a statement entity from
 * the downloaded content and replace the pending placeholder adapter with one that wraps the
 * entity. On save, OnNavigatedFrom stops downloads and syncs storage with the list, so Setup must
 * run before any command or save.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.EGRUL;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.IO;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Interactions;
using Microsoft;

namespace LANBEREL.Services.Module.Views
{
    internal class ContractorEgrulParametersViewModel : DelayBusyViewModel, IContractorEgrulParametersViewModel
	{
		protected readonly IEgrulSubsystem _egrulSubSystem;
		protected readonly IServicesDalFacade _dalFacade;
		protected readonly IServicesUoWService _uowService;
		protected readonly IDispatcherService _dispatcherService;
		protected readonly ILoggerFacade _logger;
		protected readonly IOgrnFactory _ogrnFactory;
		protected readonly IInnFactory _innFactory;
		protected readonly IShellExecuteHelper _externalHelper;

		protected readonly IRegionManager _regionManager;

		protected readonly IHostContentFactory _hostFactory;
		protected readonly IApplicationSettingsService _appSettings;
        protected readonly IApplicationDataState _appState;
        /// <summary>
        /// Null until Setup runs. IsJuridical returns false while it is null, but the handlers call
        /// it without a check.
        /// </summary>
        protected Func<IContractorInfo> _getContractorFunc;

        /// <summary>
        /// Bound list of statements. An adapter created for a pending request has no adapted item,
        /// so SaveEgrulStatement() skips it.
        /// </summary>
        public ObservableCollection<EgrulStatementAdapter> EgrulStatements { get; } = new ObservableCollection<EgrulStatementAdapter>();

        public UserDialogRequest ErrorDialog { get; } = new UserDialogRequest();
        /// <summary>
        /// Raised with the host that ChooseCertForEgrul then navigates to the certificate selection
        /// view.
        /// </summary>
        public CanCloseUserDialogRequestt CertDialogRequest { get; } = new CanCloseUserDialogRequestt();

        public ContractorEgrulParametersViewModel(IEgrulSubsystem egrulSubSystem, IServicesDalFacade dalFacade,
			IServicesUoWService uowService, IDispatcherService dispatcherService, ILoggerFacade logger, IOgrnFactory ogrnFactory,
            IInnFactory innFactory, IShellExecuteHelper externalHelper, IRegionManager regionManager,
            IHostContentFactory hostFactory, IApplicationSettingsService appSettings, IApplicationDataState appState)
		{
			_egrulSubSystem = egrulSubSystem;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_dispatcherService = dispatcherService;
			_logger = logger;
			_ogrnFactory = ogrnFactory;
			_innFactory = innFactory;
			_externalHelper = externalHelper;
			_regionManager = regionManager;
			_hostFactory = hostFactory;
            _appSettings = appSettings;
            _appState = appState;
		}

		public bool IsJuridical
		{
			get
			{ 
			    // Invokes the getter on every read, so the value follows the current contractor.
			    // Setup raises the change once loading is done.
			    return _getContractorFunc != null && _getContractorFunc.Invoke().IsJuridical; 
			}
		}

        public void Setup(Func<IContractorInfo> getContractorFunc, Action<Action> addCancelAction, Action<Action> addSaveAction)
        {
            _getContractorFunc = getContractorFunc;
            // Commands are created per Setup call, and the Commands change is raised so the view
            // rebinds to the new instances.
            ConfigureCommands();
            // Subsystem errors reach OnEgrulSubSystemError, which marks the adapter whose
            // QueryIdentifier matches the failed query.
            _egrulSubSystem.SubscribeToError(OnEgrulSubSystemError);

            EgrulStatements.Clear();
            var contractor = _getContractorFunc();
            using (_uowService.GetReadonlyScope())
            {
                // ToArray materialises the query while the read-only scope is still open.
                foreach (var statement in _dalFacade.Repositories.OrderedStatementRepository.Query(new DocumentQueryParam { ContractorIdentifier = contractor.Identifier }).ToArray())
                    EgrulStatements.Add(new EgrulStatementAdapter(statement));
            }
            RaisePropertyChanged(() => IsJuridical);

            // Cancel only stops downloads, while save also persists the list through
            // SaveEgrulStatement().
            addCancelAction(_egrulSubSystem.StopDownloads);
            addSaveAction(OnNavigatedFrom);
        }

        private void ConfigureCommands()
        {
            // The view binds these commands by key. The generic commands receive the clicked
            // adapter as their parameter.
            Commands["OpenEgrulStatement"] = new DelegateCommand<EgrulStatementAdapter>(OpenEgrulStatementHandler);
            Commands["GetEgrulStatement"] = new DelegateCommand(GetEgrulStatementHandler);
            Commands["GetEgrulStatementWithSignature"] = new DelegateCommand(GetEgrulStatementWithSignatureHandler);
			Commands["CheckEgrulStatementStatus"] = new DelegateCommand<EgrulStatementAdapter>(CheckEgrulStatementStatusHandler);
			Commands["RemoveEgrulStatement"] = new DelegateCommand<EgrulStatementAdapter>(RemoveEgrulStatement);

            RaisePropertyChanged(() => Commands);
        }

	    /// <summary>
	    /// Refreshes a signed request that was started earlier by
	    /// GetEgrulStatementWithSignatureHandler. The adapter stays busy until the status task
	    /// finishes.
	    /// </summary>
	    private void CheckEgrulStatementStatusHandler(EgrulStatementAdapter adapter)
	    {
		    ChooseCertForEgrul(certForEgrul =>
			    {
			        adapter.IsBusy = true;
				    try
				    {
				        // Throws for an empty or non-numeric identifier, such as a placeholder
				        // whose query never returned an id. The catch below logs the error and
				        // sets Error status.
				        var queryId = long.Parse(adapter.QueryIdentifier);

					    // Any exception from the status call is mapped to Error, so the
					    // continuation always receives a result to switch on.
					    Task.Factory.StartNew(() =>
						    {
						        try
						        {
						            return _egrulSubSystem.GetQueryStatus(queryId, certForEgrul);
						        }
						        catch
						        {
						            return EgrulQueryStatus.Error;
						        }
						    })
						    .ContinueWith(t =>
							    {
							        adapter.IsBusy = false;
							        if (!t.IsCompleted)
							            return;

							        switch (t.Result)
							        {
							            // The request is still pending, so the adapter keeps its
							            // status and can be checked again later.
							            case EgrulQueryStatus.InProcess:
							                break;
							            case EgrulQueryStatus.Success:
							                // The signed PDF is downloaded synchronously inside
							                // the continuation. A null result marks the adapter as
							                // Error instead of saving it.
							                var statement = _egrulSubSystem.DownloadStatementWithSignaturesPDF(queryId, certForEgrul);
							                if (statement == null)
							                {
							                    adapter.Status = ReportStatus.Error;
							                    break;
							                }
							                SaveEgrulStatement(statement, OrderedStatementFormat.Pdf, adapter, isSignedStatement:true);
							                break;
							            case EgrulQueryStatus.Error:
							                adapter.Status = ReportStatus.Error;
							                break;
							            case EgrulQueryStatus.Deleted:
							                // The query no longer exists, so the placeholder is
							                // removed from the list on the UI thread.
							                _dispatcherService.ExecuteInUIThread(() => EgrulStatements.Remove(adapter));
							                break;
							        }
							    });
				    }
				    catch (Exception ex)
				    {
					    _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
					    adapter.IsBusy = false;
                        SetErrorStatusAndShowMessage(adapter, "Произошла ошибка при обновлении статуса выписки. Проверьте настройки модуля контрагенты либо повторите позже.");
				    }
			    });

		}

	    /// <summary>
	    /// Orders a signed statement. It requires a non-blank OGRN or INN, and INN takes precedence
	    /// when it parses.
	    /// </summary>
	    private void GetEgrulStatementWithSignatureHandler()
        {
            IContractorInfo contractor = _getContractorFunc();
            if (contractor.Ogrn.IsNullEmptyOrWhiteSpace() && contractor.INN.IsNullEmptyOrWhiteSpace())
            {
                ErrorDialog.Raise("Необходимо заполнить ОГРН или ИНН");
                return;
            }

            ChooseCertForEgrul(certForEgrul =>
                {
                    // The third argument is true here and false in GetEgrulStatementHandler.
                    var newStatement = new EgrulStatementAdapter(ReportStatus.InProcess, DateTime.Now.Date, true);

                    _dispatcherService.ExecuteInUIThread(() => EgrulStatements.Add(newStatement));
                    try
                    {
                        if (_innFactory.CanParce(contractor.INN))
                        {
                            // The returned query id is stored as a string.
                            // CheckEgrulStatementStatusHandler later parses it back with
                            // long.Parse. If neither INN nor OGRN parses, the placeholder stays
                            // InProcess with no identifier.
                            newStatement.QueryIdentifier = _egrulSubSystem.QueryStatementWithSignaturesByInn(contractor.INN, certForEgrul).ToString();
                        }
                        else if (_ogrnFactory.CanParce(contractor.Ogrn))
                        {
                            newStatement.QueryIdentifier = _egrulSubSystem.QueryStatementWithSignaturesByOgrn(contractor.Ogrn, certForEgrul).ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        SetErrorStatusAndShowMessage(newStatement, "Произошла ошибка при обновлении статуса выписки. Проверьте настройки модуля контрагенты либо повторите позже.");
                    }
                    
                });
        }

		/// <summary>
		/// Adapters with no adapted item are pending placeholders, so there is nothing to open.
		/// </summary>
		private void OpenEgrulStatementHandler(EgrulStatementAdapter statementAdapter)
		{
			var statement = statementAdapter.GetAdapteditem();

		    if (statement == null)
		        return;

		    try
		    {
		        using (_uowService.GetReadonlyScope())
		        {
		            // Reloads the entity with its content included and falls back to the in-memory
		            // entity when Reload returns null.
		            var reloadedStatement = _dalFacade.Repositories.OrderedStatementRepository.Reload(statement, _dalFacade.Includes.OrderStatementIncludes.IncludeContent) ?? statement;
		            // The file name comes from OGRN when present and otherwise from INN. The
		            // extension is the string value attached to FormatType.
		            var fileName = reloadedStatement.Ogrn.With(x => x.StringRepresentation) ?? reloadedStatement.Inn.StringRepresentation;
		            var ext = StringValueAttribute.GetStringValueFrom(reloadedStatement.FormatType);
		            _externalHelper.CreateAndOpenTemp(fileName, ext, reloadedStatement.Content);
		        }
		    }
		    catch (Exception ex)
		    {
		        ErrorDialog.Raise(ex.Message);
		    }
		}

		/// <summary>
		/// Orders an unsigned statement through a search. Unlike the signed path, OGRN is checked
		/// before INN.
		/// </summary>
		private void GetEgrulStatementHandler()
		{
			ChooseCertForEgrul(certForEgrul =>
				{
					var contractor = _getContractorFunc();
					var newStatement = new EgrulStatementAdapter(ReportStatus.InProcess, DateTime.Now.Date, false);

					try
					{
						if (!string.IsNullOrEmpty(contractor.Ogrn))
						{
							_dispatcherService.ExecuteInUIThread(() => _dispatcherService.ExecuteInUIThread(() => EgrulStatements.Add(newStatement)));
						    // Juridical contractors use StartSearchQueryAsync with two empty
						    // strings, and others use StartSearchIPQueryAsync. The returned
						    // identifier lets OnEgrulSubSystemError find this placeholder.
						    if (IsJuridical)
						        newStatement.QueryIdentifier =
						            _egrulSubSystem.StartSearchQueryAsync(_ogrnFactory.Parce(contractor.Ogrn), "", "",
						                result => OnSearchReturnResult(result, newStatement, certForEgrul), certForEgrul);
						    else
						        newStatement.QueryIdentifier = _egrulSubSystem.StartSearchIPQueryAsync(_ogrnFactory.Parce(contractor.Ogrn), result => OnSearchIPReturnResult(result, newStatement, certForEgrul), certForEgrul);
                        }
						else if (!string.IsNullOrEmpty(contractor.INN))
						{
							EgrulStatements.Add(newStatement);
                            if (IsJuridical)
                                newStatement.QueryIdentifier =
                                    _egrulSubSystem.StartSearchQueryAsync(_innFactory.Parce(contractor.INN), "", "",
                                        result => OnSearchReturnResult(result, newStatement, certForEgrul), certForEgrul);
                            else
                                newStatement.QueryIdentifier = _egrulSubSystem.StartSearchIPQueryAsync(_innFactory.Parce(contractor.INN), result => OnSearchIPReturnResult(result, newStatement, certForEgrul), certForEgrul);
                        }
						else
						{
							// When both fields are empty, the placeholder is never added to the
							// list.
							ErrorDialog.Raise("Необходимо заполнить ОГРН или ИНН");
						}
					}
					catch
					{
						// Also catches Parce failures on a malformed OGRN or INN.
						newStatement.Status = ReportStatus.Error;
						ErrorDialog.Raise("Произошла ошибка при получении выписки. Проверьте настройки модуля контрагенты либо повторите позже.");
					}
				});

		}

		/// <summary>
		/// Search callback for juridical contractors. Null or empty results raise a message on the
		/// UI thread, mark the placeholder as Error and clear IsBusy.
		/// </summary>
		private void OnSearchReturnResult(IEnumerable<ISearchQueryOrgInfo> results, EgrulStatementAdapter statement, X509Certificate2 certForEgrul)
        {
			if (results == null || results.Count() ==0)
			{
			    _dispatcherService.ExecuteInUIThread(
			         () =>
			            ErrorDialog.Raise("По реквизитам контрагента подходящей выписки не найдено"));

			    statement.Status = ReportStatus.Error;
			    IsBusy = false;
			    return;
			}
            // Only the first result's OGRN is used. Its PDF is then saved as an unsigned
            // statement.
            _egrulSubSystem.DownloadStatementAsync(_ogrnFactory.Parce(results.First().Ogrn), OrderedStatementFormat.Pdf, content => SaveEgrulStatement(content, OrderedStatementFormat.Pdf, statement, isSignedStatement:false), certForEgrul);
		}

		/// <summary>
		/// Same flow as OnSearchReturnResult for IP search results. The result OGRN is again parsed
		/// with _ogrnFactory.
		/// </summary>
		private void OnSearchIPReturnResult(IEnumerable<ISearchIPInfo> results, EgrulStatementAdapter statement, X509Certificate2 certForEgrul)
        {
            if (results == null || results.Count() == 0)
            {
                _dispatcherService.ExecuteInUIThread(
                     () => 
                        ErrorDialog.Raise("По реквизитам контрагента подходящей выписки не найдено"));
                
                statement.Status = ReportStatus.Error;
                IsBusy = false;
                return;
            }
		    _egrulSubSystem.DownloadStatementAsync(_ogrnFactory.Parce(results.First().Ogrn), OrderedStatementFormat.Pdf, content => SaveEgrulStatement(content, OrderedStatementFormat.Pdf, statement, isSignedStatement: false), certForEgrul);
		}


        /// <summary>
        /// Builds the statement entity from the downloaded bytes and swaps it in for the
        /// placeholder.
        /// </summary>
        private void SaveEgrulStatement(byte[] content, OrderedStatementFormat format, EgrulStatementAdapter waitStatement, bool isSignedStatement)
        {
            try
            {
	            var contractor = _getContractorFunc();
                IOrderedStatementBuilder saveBuilder = _dalFacade.Repositories.OrderedStatementRepository.CreateNew()
                    .FormatIs(format)
					.IsSignedStatement(isSignedStatement)
                    .SetContent(content);

	            // INN and OGRN are parsed only when non-blank and are otherwise passed to the
	            // builder as null.
	            IInn inn = !contractor.INN.IsNullEmptyOrWhiteSpace() ? _innFactory.Parce(contractor.INN) : null;
	            IOgrn ogrn = !contractor.Ogrn.IsNullEmptyOrWhiteSpace() ? _ogrnFactory.Parce(contractor.Ogrn) : null;
                
	            saveBuilder.SetCompanyInfo(contractor.OrganizationName, inn, ogrn);
	            var newStatement = saveBuilder.CreatedIn(DateTime.Now)
		                                      .Done();
                // If the placeholder is no longer in the list, for example after the user removed
                // it, the built entity is not added.
                if(EgrulStatements.Contains(waitStatement))
                    _dispatcherService.ExecuteInUIThread(() => EgrulStatements.Remove(waitStatement));
                else
                    return;
                _dispatcherService.ExecuteInUIThread(() => EgrulStatements.Add(new EgrulStatementAdapter(newStatement)));
            }
            catch (Exception e)
            {
                // On failure the placeholder keeps its current status and only the message is
                // shown.
                _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(e.Message));
				
            }
		}

		private void RemoveEgrulStatement(EgrulStatementAdapter statementForDelete)
		{
			// Removes the adapter from the list only. Storage deletion happens later through the
			// diff in SaveEgrulStatement().
			_dispatcherService.ExecuteInUIThread(() => EgrulStatements.Remove(statementForDelete));
		}

        /// <summary>
        /// Writes the list to storage in one read-write scope that is committed at the end.
        /// </summary>
        private void SaveEgrulStatement()
        {
	        var contractor = _getContractorFunc();
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                var oldStatements = _dalFacade.Repositories.OrderedStatementRepository.Query(new DocumentQueryParam { ContractorIdentifier = contractor.Identifier }).ToArray();

                var toSaveStatements = EgrulStatements.Select(s => s.GetAdapteditem()).Where(s => s != null).ToArray();
                foreach (var statement in toSaveStatements)
                {
                    // Every listed entity is bound to the current contractor before it is saved.
                    statement.ContractorIdentifier = contractor.Identifier;

                    _dalFacade.Repositories.OrderedStatementRepository.Save(statement);
                }

                // Deletes stored statements that are missing from the list. For example, stored A,
                // B and C with a list of A, C and D saves A, C and D and deletes B.
                var toDeleteStatements = oldStatements.Where(ss => !toSaveStatements.Any(bs => bs.Identifier == ss.Identifier));

                foreach (var statement in toDeleteStatements)
                {
                    _dalFacade.Repositories.OrderedStatementRepository.Delete(statement);
                }
                
                scope.Commit();
            }
		}

		/// <summary>
		/// Shows the subsystem error and marks the first adapter whose QueryIdentifier equals the
		/// reported identifier.
		/// </summary>
		private void OnEgrulSubSystemError(Exception ex, string identifier, X509Certificate2 requestCert)
		{
			_dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(ex.Message));

			var errorStatement = EgrulStatements.FirstOrDefault(i => i.QueryIdentifier == identifier);

			if (errorStatement != null)
				errorStatement.Status = ReportStatus.Error;
		}

        private void SetErrorStatusAndShowMessage(EgrulStatementAdapter adapter, string errorMessage)
        {
            adapter.Status = ReportStatus.Error;
            ErrorDialog.Raise(errorMessage);
        }

        /// <summary>
        /// Resolves the certificate and passes it to the callback. With the setting present, the
        /// callback runs synchronously. Otherwise it runs when the dialog's view model calls it.
        /// </summary>
        private void ChooseCertForEgrul(Action<X509Certificate2> callback)
        {
            var companyWithCertFromSettings = _appSettings.GetSetting<string>("inf:CompanyForEgrulCertIdentifier");
            if (!string.IsNullOrEmpty(companyWithCertFromSettings))
            {
                // The company is matched by comparing its Identifier's string form with the
                // setting value. A missing company or certificate shows a message and never calls
                // the callback.
                var company = _appState.CompaniesAvailableForCurrentUser.FirstOrDefault(c => c.Identifier.ToString() == companyWithCertFromSettings);
                if (company == null)
                {
                    ErrorDialog.Raise("Не найдена компания с сертификатом для ЕГРЮЛ");
                    return;
                }
                if (company.CeoCertificate == null)
                {
                    ErrorDialog.Raise("У компании не найден сертификат для ЕГРЮЛ");
                    return;
                }
                
                callback(company.CeoCertificate);
            }
            else
            {
                // Opens the dialog host, navigates its region to the certificate view and hands
                // the callback to that view's view model.
                var regionContainerHost = _hostFactory.CreateHost();
                CertDialogRequest.Raise(regionContainerHost);
                _regionManager.RequestNavigate(regionContainerHost.RegionName, ViewNames.ChooseCertForEgrulView);

                // Single throws unless the region has exactly one active view after navigation.
                var currentViewModel = _regionManager.Regions[regionContainerHost.RegionName].ActiveViews.Single();
                ((IView<IChooseCertForEgrulViewModel>)currentViewModel).ViewModel.Configure(callback);
            }
        }

        private void OnNavigatedFrom()
        {
            // Downloads are stopped before the list is persisted. Pending placeholders have no
            // item and are not saved.
            _egrulSubSystem.StopDownloads();
			SaveEgrulStatement();
        }
	}
}
