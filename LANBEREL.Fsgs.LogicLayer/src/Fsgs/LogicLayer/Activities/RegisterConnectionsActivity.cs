/*
 * Registers each connection with the subscriber registration service and writes the returned email
 * back onto it. For every connection it checks the required fields, opens a registration proxy
 * against the configured server, and submits the department code, division code, INN, OKPO and
 * company title. Each connection runs in its own try block. A missing field, a failed result or an
 * exception from the proxy is reported through progress and logged, and the loop then moves on to
 * the next connection. Progress messages mark the start and the successful end of each
 * registration.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Registers each connection as a subscriber with the service and stores the email address it
    /// returns on the connection.
    /// </summary>
    public sealed class RegisterConnectionsActivity : Activity
    {
        /// <summary>
        /// The sequence is enumerated once per run, and the connections in it are changed in place
        /// when an email is assigned.
        /// </summary>
        private readonly IEnumerable<IConnection> _connections;
        private readonly ILoggerFacade _logger;
        private readonly IWcfFactory _wcfFactory;
        private readonly IFsgsSettingsService _settings;
        

        public RegisterConnectionsActivity(IEnumerable<IConnection> connections, ILoggerFacade logger, IWcfFactory wcfFactory, IFsgsSettingsService settings)
        {
            _connections = connections;
            _logger = logger;
            _wcfFactory = wcfFactory;
            _settings = settings;
            
        }

        /// <summary>
        /// Per-connection failures are caught inside the loop, so one bad connection does not stop
        /// the others from being registered.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var connection in _connections)
            {
                progress.ReportProgress(string.Format("Регистрация абонента {0}...", connection.Okpo));
                try
                {
                    // The required fields are checked before any proxy is created, so incomplete
                    // connections never reach the server.
                    if (string.IsNullOrEmpty(connection.Company.CeoCertificateThumbprint))
                        throw new Exception("Не выбран сертификат компании");
                    // The thumbprint check above already reads connection.Company, so a null
                    // Company shows up as a NullReferenceException caught below rather than as one
                    // of these messages.
                    if (connection.Department == null)
                        throw new Exception("Не выбран ТОГС");
                    if (string.IsNullOrEmpty(connection.Company.InnString))
                        throw new Exception("Не указан ИНН");
                    if (string.IsNullOrEmpty(connection.Okpo))
                        throw new Exception("Не указан ОКПО");
                    if (string.IsNullOrEmpty(connection.Company.Title))
                        throw new Exception("Не указано наименование компании");
                    
                    // The company's CEO certificate and the configured service certificate are
                    // both passed to the proxy factory.
                    using (var client = _wcfFactory.CreateAbonentRegServiceProxy(_settings.ServerHost, 
                                                                                    _settings.ServerPort,
                                                                                    connection.Company.CeoCertificateThumbprint,
                                                                                    _settings.GetSetting<string>("fsgs:FsgsCertificate"),
                                                                                    false, 
                                                                                    CERepEntityType.FSGS).Proxy) {
                        // DivisionCode is sent as stored without any check, unlike the other
                        // fields, which were validated above.
                        var result =
                            client.RegisterFsgsAbonentForOwner(new FsgsRegData
                            {
                                DepartmentCode = connection.Department.RegNumber,
                                DivisionCode = connection.DepartmentDivisionCode,
                                Inn = connection.Company.InnString,
                                Okpo = connection.Okpo,
                                OrgName = connection.Company.Title
                            });


                        // The server's ErrorMessage becomes the exception message, so it is what
                        // appears after the OKPO in the reported error.
                        if (!result.IsSuccess)
                            throw new Exception(result.ErrorMessage);

                        // Only the in-memory connection gets the email; persisting it is left to
                        // the caller.
                        connection.Email = result.Email;

                        progress.ReportProgress(string.Format("Абонент с ОКПО {0} зарегистрирован.", connection.Okpo));
                    }
                }
                catch (Exception ex)
                {
                    // The user sees only the top-level message, while the log gets FullMessage at
                    // exception category and medium priority.
                    progress.ReportError(string.Format("Не удалось зарегистрировать абонента {0}: {1}", connection.Okpo, ex.Message));
                    _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                }
            }
        }
    }
}
