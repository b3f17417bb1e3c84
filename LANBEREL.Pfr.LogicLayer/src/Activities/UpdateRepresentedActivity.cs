/*
 * Re-registers on the server, through the abonent registration service, every PFR connection that
 * the current company represents. InnerRun reads the CEO certificate thumbprint from _company and
 * the server thumbprint from the "pfr:PfrCertificateThumbprint" setting. It then queries the
 * represented connections inside a read-only scope and passes each one to
 * UpdateRepresentedConnection. That method publishes an event to obtain the representative's
 * abonent identifier, builds registration data from the connection, its company and its
 * departments, sends it and reports the outcome. Any exception there is logged and reported, so
 * the remaining connections are still processed.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class UpdateRepresentedActivity : ForCompanyActivity
    {
        private readonly IWcfFactory _wcfFactory;
        private readonly IPfrSettingsService _settingsService;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly ILoggerFacade _logger;
        private readonly IEventAggregator _eventAggregator;

        public UpdateRepresentedActivity(IWcfFactory wcfFactory,
                                         IPfrSettingsService settingsService,
                                         IPfrUoWService uowService,
                                         IPfrDalFacade dalFacade,
                                         ILoggerFacade logger,
                                         IEventAggregator eventAggregator)
        {
            _wcfFactory = wcfFactory;
            _settingsService = settingsService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            _eventAggregator = eventAggregator;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Both thumbprints are read once and reused for every connection's proxy.
            var authThumb = _company.CeoCertificateThumbprint;
            var servThumb = _settingsService.GetSetting<string>("pfr:PfrCertificateThumbprint");

            // The read-only scope stays open for the whole loop, including the server calls. The
            // connections query is not materialized with ToList, so it is enumerated inside this
            // scope.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { RepresentedForCompanyIdentifier = _company.Identifier });

                progress.ReportProgress(string.Format("Обновление подключений ПФР компании {0}", _company.CompanyFullName));

                foreach (var connection in connections)
                {
                    UpdateRepresentedConnection(connection, _company, authThumb, servThumb, progress);
                }
            }
        }

        private void UpdateRepresentedConnection(IConnection connection,
                                                 Infrastructure.DAL.Entities.ICompany representative,
                                                 string authThumb,
                                                 string servThumb,
                                                 IProgressReport progress)
        {
            try
            {
                // The identifier is read back from this argument object after Publish returns. It
                // therefore depends on a subscriber filling AbonentIdentifier during publishing.
                var requestAbonentIdArgs = new RequestSOSAbonentIdentifierEventArg(representative);
                _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(requestAbonentIdArgs);

                progress.ReportProgress(string.Format("Обновление зависимого подключения ПФР {0}", connection.RegistrationNumber));

                // A new proxy helper is created and disposed for each connection, using only the
                // primary host and port, the two thumbprints and the Representative entity type.
                using (var proxyHelper = _wcfFactory.CreateAbonentRegServiceProxy(
                    _settingsService.PfrServerHost,
                    _settingsService.PfrServerPort,
                    authThumb,
                    servThumb,
                    false,
                    InfoServiceProxy.AbonentRegService.CERepEntityType.Representative))
                {
                    var proxy = proxyHelper.Proxy;

                    // AdditionalDepartmentCode is sent as null when the connection has no
                    // additional department.
                    var regData = new InfoServiceProxy.AbonentRegService.PfrRepresentedRegData
                    {
                        RegNumber = connection.RegistrationNumber,
                        RepresentativeIdentifier = requestAbonentIdArgs.AbonentIdentifier,
                        Inn = connection.Company.InnString,
                        DepartmentCode = connection.MainPfrDepartment.PFRCode,
                        OrgName = connection.Company.Title,
                        AdditionalDepartmentCode = connection.AdditionalPfrDepartment != null ? connection.AdditionalPfrDepartment.PFRCode : null
                    };

                    var result = proxy.RegisterRepresentedPfrAbonent(regData);

                    // A failed result is not an exception. Its message goes to both progress and
                    // the log, and the loop continues with the next connection.
                    if (result.IsSuccess)
                    {
                        progress.ReportProgress(string.Format("Обновление зависимого подключения ПФР {0} прошло успешно", connection.RegistrationNumber));
                    }
                    else
                    {
                        progress.ReportProgress(result.ErrorMessage);
                        _logger.Log(result.ErrorMessage, Category.Exception, Priority.Medium);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The log gets the full message chain from FullMessage, while progress shows only
                // the top-level message.
                _logger.Log(string.Format("Произошла ошибка при обновлении зависимого подключения  ПФР {0} на сервере: {1}", connection.RegistrationNumber, ex.FullMessage()), Category.Exception, Priority.Medium);
                progress.ReportError(string.Format("Произошла ошибка при обновлении зависимого подключения  ПФР {0} на сервере: {1}", connection.RegistrationNumber, ex.Message));
            }
        }

    }
}
