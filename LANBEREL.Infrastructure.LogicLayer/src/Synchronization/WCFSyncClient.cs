/*
 * Client for the infrastructure sync WCF service that works on a single proxy created and opened
 * in the constructor. Authenticate runs a challenge-response exchange: the server returns random
 * data, the sign delegate signs it with the certificate found by its thumbprint, and the result is
 * sent back. After that, the client version is checked against the server's minimum version.
 * Company operations convert entities through CompanyInfoMapper. Most of them catch and log
 * exceptions and return a status object, but the boolean queries and Authenticate let exceptions
 * reach the caller.
 */
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Entities;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Repository;
using LANBEREL.Repository.Synchronization;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
    internal class WCFSyncClient : ISynchronizationClient, IDisposable, IAuthenticatedSyncClient
    {
        #region Constructors
        public WCFSyncClient(Func<IWCFProxyHelper<InfrastructureSyncWCFServiceClient, IInfrastructureSyncWCFService>> wcfClientAccessor, SignDelegate signDelegate, ILoggerFacade logger, Version clientversion)
        {
            _logger = logger;    
            _wcfClientAccessor = wcfClientAccessor;
            _signDelegate = signDelegate;
            _clientVersion = clientversion;
            _mapper = new CompanyInfoMapper();
            // The proxy is created and opened once, here, so a connection failure surfaces when
            // the client is constructed, and all later calls share this proxy.
            _wcfClient = wcfClientAccessor();
            _wcfClient.Proxy.Open();
        }

        #endregion
        #region Implementation
        public void Dispose()
        {
            if (_wcfClient.IsNotNull())
            {
                _wcfClient.Dispose();
            }
        }
        public IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
        {
            // The challenge stream is disposed as soon as the signature is produced and sent.
            using (
                Stream authRandomStream =
                    _wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random.AsStream())
            {
                byte[] signature;
                // The value returned by the sign delegate, not its out signature, is what
                // EndAuthenticate receives.
                byte[] correctedSignature =
                    _signDelegate(certificate.Thumbprint.StringToHex().HexToSpacedString(), authRandomStream,
                        out signature);
                _wcfClient.Proxy.EndAuthenticate(correctedSignature);
            }
            // The version check runs only after the authentication exchange has finished.
            CheckVersionResult clientVersionResult = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
            if (!clientVersionResult.ClientVersionIsCorrect)
            {
                // The message includes the server's minimum version string so the user knows which
                // version to install.
                throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(clientVersionResult.CriticalVersionString));
            }
            // Returns this same instance, so the authenticated proxy is reused for later calls.
            return this;
        }
        public bool IsSyncAccountExist(string syncIdentifier)
        {
            return _wcfClient.Proxy.IsSyncAccountExist(syncIdentifier);
        }
        /// <summary>
        /// Failures are logged and reported through OperationStatus with the exception message;
        /// nothing is thrown.
        /// </summary>
        public OperationStatus RemoveCompanyInfo(ICompany company)
        {
            try
            {
                _wcfClient.Proxy.RemoveSyncAccount(company.SyncIdentifier);
                return new OperationStatus() { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus() { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }
        /// <summary>
        /// Builds a fresh DTO from the local company and certificate and stores it on the server
        /// under the company's SyncIdentifier.
        /// </summary>
        public OperationStatus SetCompanyInfo(ICompany company, X509Certificate2 certificate)
        {
            try
            {
                CompanyInfo info = new CompanyInfo();
                _mapper.MapCompanyToInfo(company, info, certificate);
                _wcfClient.Proxy.SetCompanyInfo(company.SyncIdentifier, info);
                return new OperationStatus() { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus() { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }
        /// <summary>
        /// Pulls the server's CompanyInfo and overwrites the company's fields in memory through the
        /// mapper; saving the changes is left to the caller.
        /// </summary>
        public OperationStatus UpdateCompanyData(ICompany company)
        {
            try
            {
                CompanyInfo info = _wcfClient.Proxy.GetCompanyInfo(company.SyncIdentifier);
                _mapper.MapInfoToCompany(company, info);
                return new OperationStatus() { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus() { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }
        /// <summary>
        /// On any exception this returns an AccountCreationInfo whose CreationStatus is Error
        /// instead of throwing, so callers must check the status.
        /// </summary>
        public AccountCreationInfo CreateAccount(ICompany company, X509Certificate2 certificate)
        {
            try
            {
                CompanyInfo info = new CompanyInfo();
                _mapper.MapCompanyToInfo(company, info, certificate);
                return _wcfClient.Proxy.CreateSyncAccount(info);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new AccountCreationInfo() { CreationStatus = AccountCreationStatus.Error };
            }
        }
        public bool IsCompanyExist(string ceoCertificateThumbprint)
        {
            return _wcfClient.Proxy.IsCompanyExist(ceoCertificateThumbprint);
        }
        /// <summary>
        /// Returns null on failure, which callers must tell apart from an empty result.
        /// </summary>
        public IEnumerable<SyncAccountInfo> GetExistingAccounts(string ceoCertificateThumbprint)
        {
            try
            {
                return _wcfClient.Proxy.GetAccountsInfoByCertificate(ceoCertificateThumbprint);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return null;
            }
        }
        /// <summary>
        /// Builds the same DTO that SetCompanyInfo would send, so the server compares like with
        /// like. Exceptions are not caught here.
        /// </summary>
        public bool IsActualCompanyInfo(ICompany company, X509Certificate2 certificate)
        {
            CompanyInfo info = new CompanyInfo();
            _mapper.MapCompanyToInfo(company, info, certificate);
            return _wcfClient.Proxy.IsActualCompanyInfo(company.SyncIdentifier, info);
        }

        #endregion

        #region Fields
        private Func<IWCFProxyHelper<InfrastructureSyncWCFServiceClient, IInfrastructureSyncWCFService>> _wcfClientAccessor;
        private IWCFProxyHelper<InfrastructureSyncWCFServiceClient, IInfrastructureSyncWCFService> _wcfClient;
        private CompanyInfoMapper _mapper;
        private ILoggerFacade _logger;
        private SignDelegate _signDelegate;
        private Version _clientVersion;
        #endregion
    }
}
