/*
 * A card view model for a represented organisation that checks its connection rows and registers
 * them on a remote server. PublishEvents hands the RunConnectionSave and Validate delegates,
 * through the event aggregator, to whatever handles the company-editing event. Validate runs three
 * checks: field rules, duplicates within the card, then duplicates in the database. Each check
 * runs only if the earlier ones found nothing. RunConnectionSave sends each modified connection to
 * the registration service through a WCF proxy and then calls the base save. Both methods do
 * nothing for the MO and GosOrg taxpayer types.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель представления карточки представляемой организации (учредителя)
    /// </summary>
    public class PribevioRepresentedCompanyViewModel : PribevioCompanyEditViewModel, IPribevioRepresentedCompanyViewModel
    {
        public PribevioRepresentedCompanyViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo,
            IPribevioConnectionImporter connectionImporter, IRegionManager regionManager, IHostContentFactory hostFactory,
            ICertStoreDialogFactory certDlgFactory, IPribevioActivitiesSet activitiesSet, IVariableResources variableResources,
            IPribevioSettingsService settingsService, ILoggerFacade logger, IWcfFactory wcfFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
                : base(eventAggregator, uowService, dalFacade, appState, errorsInfo, connectionImporter, regionManager,
                       hostFactory, certDlgFactory, activitiesSet, variableResources, settingsService, logger, wcfFactory, appSettings, dispatcherService)
        {
            // The dispatcher service is passed to the base and also kept in this class's own
            // read-only property.
            DispatcherService = dispatcherService;
        }

        /// <summary>
        /// Fixed to true for this card, whatever the base class returns.
        /// </summary>
        public override bool CanRegistrateOnServer { get { return true; } }

        public IDispatcherService DispatcherService { get; }

        //регистрирует команды
        protected override void ConfigureCommands()
        {
            // Commands live in the _commands dictionary under string keys. The add command is
            // wrapped in AutoCanExecuteCommandWrapper around a parameterless DelegateCommand.
            _commands["AddConnection"] = new AutoCanExecuteCommandWrapper(
                new Microsoft.Practices.Prism.Commands.DelegateCommand(() => AddConnection(), CanAddConnection));

            // The remove command takes the adapter to remove as its parameter, and
            // CanRemoveConnection decides per adapter. It is kept in _removeCommand as well as in
            // the dictionary.
            _removeCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<IPribevioConnectionAdapter>(RemoveConnection, CanRemoveConnection);
            _commands["RemoveConnection"] = _removeCommand;
        }

        /// <summary> Здесь Module View Model должна опубликовать события, 
        /// свидетельствующие том, что открылась карточка компании </summary>
        protected override void PublishEvents()
        {
            // The Validation lambda calls Validate with isCheckEmail left false, so email rules
            // are filtered out whenever validation comes through this event.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Pribevio,
                SaveAction = RunConnectionSave,
                Validation = () => Validate()
            });
        }

        /// <summary>
        /// Returns null when no check applies (MO, GosOrg, or no connection needed), true when
        /// every check passes, and false when any error was set on an adapter.
        /// </summary>
        protected override bool? Validate(bool isCheckEmail = false)
        {
            if (_editableCompany.TaxpayerType == TaxpayerTypeEnum.MO || _editableCompany.TaxpayerType == TaxpayerTypeEnum.GosOrg)
            {
                return null;
            }
            else if (ConnectionIsNeeded)
            {
                bool thereAreErrors = false;
                foreach (var adapter in ConnectionAdapters)
                {
                    // Runs on each adapter before its checks, so it comes ahead of any error text
                    // this pass sets on it.
                    adapter.Clear();  
                    bool pribevioRegNumberHasErrors = false;
                    bool pribevioRegNumberEmailErrors = false;

                    var connection = adapter.AdaptedItem;
                    // Uses the Enterprise Library validation block; FindAll with TagFilter.Ignore
                    // keeps only the results not tagged "Email".
                    var validationResult = Validation.Validate(connection);
                    if (!isCheckEmail)
                    {
                        validationResult = validationResult.FindAll(TagFilter.Ignore, "Email");
                    }

                    if (!validationResult.IsValid)
                    {
                        // Only failures on RegNumber and Email become adapter errors. A result
                        // that fails only on some other member leaves thereAreErrors unchanged.
                        pribevioRegNumberHasErrors = validationResult.GetValidationResultsFor(() => connection.RegNumber).Any();
                        if (pribevioRegNumberHasErrors)
                        {
                            // The adapter's indexer, keyed by a property expression, takes the
                            // error text for that bound property.
                            adapter[() => adapter.ConectionRegNumber] = Resources.Pribevio.Text.InvalidPribevioRegNumber;
                        }

                        pribevioRegNumberEmailErrors = validationResult.GetValidationResultsFor(() => connection.Email).Any();
                        if (pribevioRegNumberEmailErrors)
                        {
                            adapter[() => adapter.ConnectionEmail] = Resources.Infrastructure.Text.WrongEmail;
                        }
                        // The guard keeps the flag true once set, so a later adapter with no
                        // RegNumber or Email errors cannot reset it to false.
                        if (!thereAreErrors)
                        {
                            thereAreErrors = pribevioRegNumberHasErrors || pribevioRegNumberEmailErrors;
                        }
                    }
                }

                //проверка на дубликаты строки ввода регномера
                if (!thereAreErrors)
                {
                    //ищем повторы среди введенных здесь данных
                    foreach (var group in ConnectionAdapters.GroupBy(e => e.ConectionRegNumber))
                    {
                        // Adapters are grouped by the entered reg number string. With entries
                        // "123", "123" and "456", both "123" rows get DuplicatesWereFound and the
                        // flag becomes true.
                        if (group.Count() > 1)
                        {
                            foreach (var item in group)
                            {
                                item[() => item.ConectionRegNumber] = Resources.Common.Text.DuplicatesWereFound;
                            }
                            thereAreErrors = true;
                        }
                    }
                }

                //ищем повторы по базе (в данных, которые не были введены здесь)
                if (!thereAreErrors)
                {
                    // The database lookups run inside a unit-of-work scope opened with the
                    // Suppress option, which is disposed after the loop.
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        var repository = _dalFacade.Repositories.ConnectionRepository;
                        foreach (var adapter in ConnectionAdapters)
                        {
                            var queryParam = new PribevioConnectionQueryParam { RegNumber = adapter.ConectionRegNumber };
                            // Create mode uses a count query. Edit mode loads the matching rows
                            // and counts those whose company Identifier differs from the edited
                            // one. For example, if the edited company A and another company B both
                            // store "123", the count is 1.
                            var qCount = IsCreateMode ? repository.QueryCount(queryParam)
                                : repository.Query(queryParam).Count(c => c.Company.Identifier != _editableCompany.Identifier);
                            // In create mode the organisation's own rows are not yet in the
                            // database, so any match is a duplicate; when editing, the
                            // organisation's own stored connections are left out, so any other
                            // match is.
                            if (qCount > 0)
                            {
                                // Every adapter is checked, so each duplicate row gets its own
                                // message rather than stopping at the first match.
                                adapter[() => adapter.ConectionRegNumber] = Resources.Common.Text.DuplicatesWereFound;
                                thereAreErrors = true;
                            }
                        }
                    }
                }

                // Reached only when ConnectionIsNeeded was true.
                return !thereAreErrors;
            }
            // Reached when no connection is needed for this company type.
            return null;
        }

        /// <summary>
        /// Nothing is saved, not even by the base, when no connection is needed. Only adapters with
        /// IsModified set are sent to the server.
        /// </summary>
        protected override void RunConnectionSave()
        {
            if (_editableCompany.TaxpayerType == TaxpayerTypeEnum.MO || _editableCompany.TaxpayerType == TaxpayerTypeEnum.GosOrg)
            {
                return;
            }

            if (ConnectionIsNeeded)
            {
                // If the company or its RepresentedBy is null, registration is skipped, but the
                // base save below still runs.
                if (_editableCompany != null && _editableCompany.RepresentedBy != null)
                {
                    try
                    {
                        foreach (var adapter in ConnectionAdapters.Where(t => t.IsModified))
                        {
                            IConnection c = adapter.AdaptedItem;
                            string ceoThumb = EditableCompany.CeoCertificateThumbprint;
                            string certPath = _settingsService.GetSetting<string>("pribevio:PribevioCertificate");

                            // The same argument object is read after Publish returns. The
                            // AbonentIdentifier that subscribers put into it is sent as
                            // RepresentativeIdentifier.
                            var requestAbonentIdentifierEventArg = new RequestSOSAbonentIdentifierEventArg(_editableCompany.RepresentedBy);
                            _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(requestAbonentIdentifierEventArg);

                            // A new proxy is built for each adapter and disposed after its call.
                            // It uses the CEO certificate thumbprint, the certificate path from
                            // settings, useSgdFormat false, and the Ceo entity type.
                            using (var proxy = _wcfFactory.CreateAbonentRegServiceProxy(
                                _settingsService.PribevioServerHost,
                                _settingsService.PribevioServerPort,
                                ceoThumb,
                                certPath,
                                false, //useSgdFormat
                                InfoServiceProxy.AbonentRegService.CERepEntityType.Ceo).Proxy)
                            {
                                // отправка данных регистрации.
                                InfoServiceProxy.AbonentRegService.PribevioRegResult regResult = proxy.RegisterRepresentedPribevioAbonent(new InfoServiceProxy.AbonentRegService.PribevioRepresentedRegData
                                {
                                    RegNumber = c.RegNumber,
                                    RepresentativeIdentifier = requestAbonentIdentifierEventArg.AbonentIdentifier,
                                    Inn = c.Company.InnString,
                                    Name = _editableCompany.Title
                                });

                                // The flag and message are copied from the server result whether
                                // or not registration succeeded.
                                adapter.ConnectionRegistered = regResult.IsSuccess;
                                adapter.AdditionalRegistrationMessage = regResult.ErrorMessage;
                                if (regResult.IsSuccess)
                                {
                                    // PostValidation receives the connection's Identifier along
                                    // with the email the server returned.
                                    PostRegValidationResult postValidationResult = PostValidation(regResult.Email, c.Identifier);
                                    //в метод PostValidation передается не адрес из адаптера,
                                    //а regResult.Email, полученный в результате регстрации
                                    //Связано это с тем, что почему-то .Net при совершении BindTwoWay связывания
                                    //вида FocusAfterThis={Binding ConnectionEmail, Mode=TwoWay, UpdateSourceTrigger=LostFocus},
                                    //присваивает свойству привязки значение null
                                    if (postValidationResult.IsSuccess)
                                    {
                                        // The adapter email is replaced only after both
                                        // registration and post-validation succeed.
                                        adapter.ConnectionEmail = regResult.Email;
                                        _logger.Log("Регистрация прошла успешно", Category.Info, Priority.Medium);
                                    }
                                    else
                                    {
                                        // A failed post-validation overrides the server's success:
                                        // the flag goes back to false and its message replaces the
                                        // server's. ConnectionIsNeeded is set to false, but the
                                        // loop still goes on to the remaining modified adapters.
                                        adapter.ConnectionRegistered = false;
                                        adapter.AdditionalRegistrationMessage = postValidationResult.PostValidationMessage;
                                        ConnectionIsNeeded = false;
                                        _logger.Log(postValidationResult.PostValidationMessage, Category.Info, Priority.Medium);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while building a proxy or registering is logged with its
                        // full message and rethrown, so later adapters are not sent and the base
                        // save does not run.
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        throw;
                    }
                }
                // The base save runs after all modified adapters have been handled.
                base.RunConnectionSave();
            }
        }
    }
}
