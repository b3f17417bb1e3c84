/*
 * Drives a dialog that builds a PFR electronic-exchange connection statement as XML, lets the user
 * view it, and then either saves it as a new document, marks it accepted on the server by hand, or
 * cancels. Setup must be called first: it stores the continuation and connection, and builds the
 * statement bytes once using company data, the CEO certificate and operator details fetched from
 * the PFR info service. Those bytes are reused by the view, confirm and save paths. Each command
 * handler reports its outcome through the stored continuation and then calls Close. Close removes
 * the temp copy and raises CanCloseDialog so the hosting dialog may close.
 */
using System;
using System.Linq;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Xml.Documents;
using LANBEREL.Repository;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Enums;
using TORDALOR.Utility.Misc;
using LANBEREL.InfoServiceProxy;
using TORDALOR.Crypto;
using TORDALOR.Crypto.FZ63;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Crypto.Extensions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// View model behind the connection-statement dialog; commands are looked up by string key in
    /// the inherited Commands dictionary.
    /// </summary>
    internal class PfrSendStatementViewModel : WithCommandsViewModel, IPfrSendStatementViewModel, INotifyCanCloseChanged
    {
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IPfrSettingsService _settings;
        protected readonly ILoggerFacade _logger;
        protected readonly IShellExecuteHelper _shellExecuteHelper;
        protected readonly IFileService _fileService;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly IPfrUoWService _uowService;
        protected readonly IPfrDalFacade _dalFacade;
        protected readonly IPfrDocSaveStrategyFactory _saveStrategyFactory;
        protected readonly IPfrReportingStatisticRepository _reportingStatistic;
        protected readonly IEventAggregator _eventAggregator;
        
        /// <summary>
        /// Serialized statement XML, built once in Setup and used unchanged by OpenStatementHandle
        /// and ConfirmHandle.
        /// </summary>
        protected byte[] _statementContent;
        /// <summary>
        /// Receives the outcome: Success with the exchange found after saving, Success with null
        /// after the manual accept, or Error with a message.
        /// </summary>
        protected Action<OperationStatus, IDocumentExchange> _continueAction;
        protected IConnection _connection;

        /// <summary>
        /// Starts false and is set to true only by Close, which also raises the change
        /// notification.
        /// </summary>
        public bool CanCloseDialog { get; protected set; }

        public bool KeepAlive { get { return false; } }

        public PfrSendStatementViewModel(IWcfFactory wcfFactory,
                                        IPfrSettingsService settings,
                                        ILoggerFacade logger,
                                        IShellExecuteHelper shellExecuteHelper,
                                        IFileService fileService,
                                        IDispatcherService dispatcherService,
                                        IPfrUoWService uowService,
                                        IPfrDalFacade dalFacade,
                                        IPfrDocSaveStrategyFactory saveStrategyFactory,
                                        IPfrReportingStatisticRepository reportingStatistic,
                                        IEventAggregator eventAggregator)
        {
            _wcfFactory = wcfFactory;
            _settings = settings;
            _logger = logger;
            _shellExecuteHelper = shellExecuteHelper;
            _fileService = fileService;
            _dispatcherService = dispatcherService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _saveStrategyFactory = saveStrategyFactory;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;

            // Commands are registered here so they already exist when the view binds to them.
            ConfigureCommands();
        }

        public void Setup(Action<OperationStatus, IDocumentExchange> continueAction, IConnection connection)
        {
            _continueAction = continueAction;
            _connection = connection;
            // If the content cannot be built, the dialog is still made closable and the temp file
            // removed before the exception goes back to the caller.
            try
            {
                _statementContent = GetStatementContent();
            }
            catch
            {
                Close();
                throw;
            }
        }

        /// <summary>
        /// Validates company data and collects the SNILS, KPP, CEO name and position, then asks the
        /// info service for operator details and serializes the statement. The SNILS is only needed
        /// for non-organization taxpayers; the KPP is only required for organizations.
        /// </summary>
        private byte[] GetStatementContent()
        {
            if (_connection.Company.Address == null)
                throw new Exception("Необходимо заполнить адрес в параметрах компании");

            // Example: for an organization, SNILS stays empty and the non-organization block is
            // skipped entirely.
            var snils = string.Empty;
            if (_connection.Company.TaxpayerType != TaxpayerTypeEnum.Organization)
            {
                // Outside TELEPHONOGRAM mode the SNILS is read from the CEO certificate subject
                // and normalized by VerifiableSnils. In TELEPHONOGRAM mode it is taken as typed in
                // the company settings.
                if (_connection.Company.RepresentativeMode != RepresentativeModeEnum.TELEPHONOGRAM)
                {
                    snils = Helper.GetSubjectComponentBouncyCastle(_connection.Company.CeoCertificate, Oids.SNILS.Id);
                    if (string.IsNullOrEmpty(snils))
                        throw new Exception("В сертификате не указан СНИЛС");
                    snils = VerifiableSnils.Parse(snils).ToString(true, true);
                }
                else
                {
                    snils = _connection.Company.Snils;
                    if (string.IsNullOrEmpty(snils))
                        throw new Exception("Необходимо заполнить СНИЛС на вкладке \"Дополнительные реквизиты\"");
                }
                
            }
            // The KPP is fetched for every taxpayer type, but an empty result is an error only for
            // organizations.
            var kpp = GetKpp(_connection.Company);
            if (_connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization && string.IsNullOrEmpty(kpp))
                throw new Exception("Необходимо указать основной маршрут ФНС в параметрах компании, либо заполнить основной КПП на вкладке \"Дополнительные реквизиты\"");

            // The CEO name always comes from the certificate subject, whatever the representative
            // mode.
            var ceoFio = new FioEntity(Helper.GetFioFromNameComponent(_connection.Company.CeoCertificate.Subject));

            var ceoPosition = _connection.Company.CeoPosition;
            // A position in the company settings takes precedence; the certificate subject is only
            // a fallback, and the value may still be null afterwards.
            if (string.IsNullOrEmpty(ceoPosition))
                _connection.Company.CeoCertificate.TryGetPositionFromSubject(out ceoPosition);

            // The proxy is disposed as soon as the operator info call and serialization finish.
            using (var service = _wcfFactory.CreatePFRAuthenticateInfoServiceProxy(_settings.PfrServerHost, _settings.PfrServerPort))
            {
                return GetEDOConnectStatementXml_2_00(snils, kpp, ceoFio, ceoPosition, service);
            }
        }

        PFRDocumentType StatementType { get { return PFRDocumentType.EDOConnectStatement; } }

        /// <summary>
        /// The name combines both registration numbers, the current time and a new Guid, so each
        /// call gives a different name.
        /// </summary>
        private string CreateFileName()
        {
            return ConnectStatement_FileName.BuildBy(_connection.RegistrationNumber, _connection.MainPfrDepartment.RegistrationNumber, DateTime.Now, Guid.NewGuid());
        }

        /// <summary>
        /// Version stored on the saved document; it matches the _2_00 XML types used to build the
        /// content.
        /// </summary>
        private decimal AktualVersionStatement
        {
            get { return 2.0m; }
        }

        /// <summary>
        /// Fills the operator block from the service reply and the subscriber block from the
        /// company. Individual and Juridical are chosen by the same taxpayer-type test, so exactly
        /// one of them is set and the other is left null.
        /// </summary>
        private byte[] GetEDOConnectStatementXml_2_00(string snils, string kpp, FioEntity ceoFio, string ceoPosition, IWCFProxyHelper<InfoServiceProxy.PFRAuthenticateInfoService.PFRAuthenticateInfoServiceClient, InfoServiceProxy.PFRAuthenticateInfoService.IPFRAuthenticateInfoService> service)
        {
            var pfrOperatorInfo = service.Proxy.GetPfrOperatorInfoForEdo();
            var xml = new EDOConnectStatementXml_2_00
                          {
                              Statement = new EDOConnectiStatement_2_00
                                          {
                                              Operator = new EDOStatementOperator_2_00
                                                         {
                                                             Inn = pfrOperatorInfo.Inn,
                                                             Kpp = pfrOperatorInfo.Kpp,
                                                             RegNumber = pfrOperatorInfo.RegNumber,
                                                             ShortOrgName = pfrOperatorInfo.ShortOrgName,
                                                         },
                                              Abonent = new EDOStatementAbonent_2_00
                                                        {
                                                            Individual = _connection.Company.TaxpayerType != TaxpayerTypeEnum.Organization ? MapIndividualToStatement_2_00(_connection.Company, _connection.RegistrationNumber, snils): null,
                                                            Juridical = _connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization ? MapJuridicalToStatement_2_00(_connection.Company, kpp, _connection.RegistrationNumber): null,
                                                        },
                                              Supervisor = new StatementSupervisor
                                                           {
                                                               FIO = new EDOFIO
                                                                     {
                                                                         FirstName = ceoFio.Имя,
                                                                         LastName = ceoFio.Фамилия,
                                                                         MiddleName = ceoFio.Отчество.NullIfEmpty()
                                                                     },
                                                               Position = ceoPosition ?? string.Empty
                                                           }
                                          }
                          };

            using (var rst = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(EDOConnectStatementXml_2_00));
                serializer.Serialize(rst, xml);
                return rst.ReadAllBytes();
            }
        }

        private void ConfigureCommands()
        {
            Commands["CancelCommand"] = new DelegateCommand(CancelHandle);
            Commands["ConfirmCommand"] = new DelegateCommand(ConfirmHandle);
            Commands["OpenStatementCommand"] = new DelegateCommand(OpenStatementHandle);
            Commands["SetManualStateCommand"] = new DelegateCommand(SetManualStateHandle);
        }

        /// <summary>
        /// Asks the server to mark the connection statement for this registration number as
        /// accepted, without saving a document, and reports Success with no exchange.
        /// </summary>
        private void SetManualStateHandle()
        {
            try
            {
                using (var service = _wcfFactory.CreatePFRAuthenticateInfoServiceProxy(_settings.PfrServerHost, _settings.PfrServerPort))
                {
                    service.Proxy.SetPfrConnectStatementAcceptState(_connection.RegistrationNumber);
                }
                _continueAction(OperationStatus.Success, null);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                _continueAction(OperationStatus.Error(ex.Message), null);
            }
            finally
            {
                // Runs on both success and failure, so the dialog can always close once the
                // handler has finished.
                Close();
            }
        }

        private void OpenStatementHandle()
        {
            // Writes the prepared bytes to a temp XML file and opens it with the shell; Close
            // later deletes the file at the fixed path from GetTempStatementFileName.
            _shellExecuteHelper.CreateAndOpenTemp(Path.GetFileNameWithoutExtension(GetTempStatementFileName()), "xml", _statementContent);
        }

        /// <summary>
        /// Saves the statement, updates the statistics counter, then reloads the document to find
        /// the exchange it now belongs to. Each step depends on the one before it.
        /// </summary>
        private void ConfirmHandle()
        {
            try
            {
                IDocument statement;
                IDocumentExchange exchange;
                // The document and its content are written in a read-write unit of work; nothing
                // is persisted until Commit.
                using (var uow = _uowService.GetReadWriteScope(false))
                {
                    statement = _dalFacade.Repositories.DocumentRepository.CreateNew()
                             .SetTypeAndVersion(StatementType, AktualVersionStatement)
                             .CreationDate(DateTime.Now)
                             .Done();
                    statement.Viewed = true;
                    // ExchangeDocType is derived from the type that SetTypeAndVersion just
                    // assigned, so the order of these steps matters.
                    statement.ExchangeDocType = statement.DocumentType.ConvertToDocumentType();
                    statement.FileName = CreateFileName();
                    statement.RelatedConnectionIdentifier = _connection.Identifier;

                    var saveStrategy = _saveStrategyFactory.GetStrategy(_connection, ViewMode.New);
                    // The content is saved with no extra data and with empty lists of included
                    // documents.
                    saveStrategy.SaveDocumentWithIncludes(statement, _statementContent, null, Enumerable.Empty<IDocument>(), Enumerable.Empty<IDocument>());

                    uow.Commit();
                }

                // Counted only after a successful commit; a failure before that point skips the
                // counter.
                _reportingStatistic.IncrementCounter(_connection.Company, CounterType.ConnectionStatementRequests);

                using (_uowService.GetReadonlyScope())
                {
                    // The reload includes the transaction so RelatedTransactionIdentifier, set
                    // during the save, can be read here. The exchange is then found by that
                    // identifier as a string; FirstOrDefault gives null when nothing matches.
                    statement = _dalFacade.Repositories.DocumentRepository.Reload(statement, _dalFacade.Includes.DocuemntIncludesSet.LoadTransaction);
                    exchange = _dalFacade.Repositories.ExchangeRepository
                        .Query(new PfrExchangeQueryParam { ByRelatedTransactionIdentifier = statement.RelatedTransactionIdentifier.Value.ToString() }, 
                            _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments.With(_dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions))
                        .FirstOrDefault();
                }

                _continueAction(OperationStatus.Success, exchange);
            }
            catch (Exception ex)
            {
                // If this path fails after the commit, the saved document stays in place, but the
                // continuation still receives an Error.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                _continueAction(OperationStatus.Error(ex.Message), null);
            }
            finally
            {
                Close();
            }
        }

        private void CancelHandle()
        {
            // Cancelling is reported as an Error with a fixed message, not as a separate status.
            _continueAction(OperationStatus.Error("Отменено пользователем"), null);
            Close();
        }

        /// <summary>
        /// Cleans up and lets the dialog close. It is called from Setup's failure path and from
        /// every command handler.
        /// </summary>
        private void Close()
        {
            // Any failure while deleting the temp file is ignored, so the dialog still becomes
            // closable.
            try
            {
                _fileService.DeleteFile(GetTempStatementFileName());
            }
            catch (Exception)
            { }
            CanCloseDialog = true;
            // The notification is raised through the dispatcher so that bound UI sees it on the UI
            // thread.
            _dispatcherService.ExecuteInUIThread(() => RaisePropertyChanged(() => CanCloseDialog));
        }

        /// <summary>
        /// Empty strings become null, so XmlSerializer can leave those elements out. RegionCode
        /// fills Region, Region fills District, and Office fills Flat.
        /// </summary>
        protected EDOAddress MapAddressToStatement(LANBEREL.Infrastructure.DAL.Entities.IAddress address)
        {
            return new EDOAddress
                   {
                       City = string.IsNullOrEmpty(address.City) ? null : new EDOAddressObject { Name = address.City },
                       District = string.IsNullOrEmpty(address.Region) ? null : new EDOAddressObject { Name = address.Region },
                       Flat = address.Office.NullIfEmpty(),
                       House = address.House.NullIfEmpty(),
                       Housing = address.Housing.NullIfEmpty(),
                       Locality = string.IsNullOrEmpty(address.Locality) ? null : new EDOAddressObject { Name = address.Locality },
                       PostCode = address.Postcode.NullIfEmpty(),
                       Region = string.IsNullOrEmpty(address.RegionCode) ? null : new EDOAddressObject { Name = address.RegionCode },
                       Street = string.IsNullOrEmpty(address.Street) ? null : new EDOAddressObject { Name = address.Street }
                   };
        }

        /// <summary>
        /// Fixed name in the user's temp folder; the same path is used to open the file and to
        /// delete it.
        /// </summary>
        private string GetTempStatementFileName()
        {
            return Path.Combine(Path.GetTempPath(), "ЗПЭД.xml");
        }

        /// <summary>
        /// The KPP is obtained by publishing an event whose argument carries the company. The value
        /// is read straight after Publish, so the result depends on a subscriber setting Kpp while
        /// the event is being published.
        /// </summary>
        protected string GetKpp(ICompany company)
        {
            var requestKppEvent = new RequestKppEventArg(company);
            _eventAggregator.GetEvent<RequestKppEvent>().Publish(requestKppEvent);
            return requestKppEvent.Kpp;
        }

        private EDOIndividualInfo_2_00 MapIndividualToStatement_2_00(ICompany company, string regNumber, string snils)
        {
            // The name comes from the company record, not the certificate; an empty middle name
            // becomes null.
            return new EDOIndividualInfo_2_00 
                   {
                       FIO = new EDOFIO
                             {
                                 FirstName = company.FirstName,
                                 LastName = company.LastName,
                                 MiddleName = company.MiddleName.NullIfEmpty()
                             },
                       Inn = company.InnString,
                       RegNumber = regNumber,
                       Snils = snils
                   };
        }

        private EDOJuridicalInfo_2_00 MapJuridicalToStatement_2_00(ICompany company, string kpp, string regNumber)
        {
            // When CompanyShortName is null, the full title is used as the short name too.
            return new EDOJuridicalInfo_2_00
                   {
                       Inn = company.InnString,
                       Kpp = kpp,
                       OrgName = company.Title,
                       RegNumber = regNumber,
                       ShortOrgName = company.CompanyShortName ?? company.Title
                   };
        }
    }
}
