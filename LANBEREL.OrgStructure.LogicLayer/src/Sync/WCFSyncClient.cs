/*
 * Talks to the org structure sync service through a WCF proxy, translating divisions, posts and
 * workers between local entities and service DTOs. Authenticate signs a server challenge with the
 * local certificate, then checks that this client's version is accepted, and returns the same
 * instance as the authenticated client. Each data method makes one proxy call keyed by the
 * company's SyncIdentifier: downloads build fresh entities through the repositories, uploads turn
 * entities into DTOs. The worker mapper gets lookup functions so that division and post
 * identifiers in worker data resolve to existing local entities.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;
using LANBEREL.Repository.Synchronization;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.OrgStructure.DAL;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    internal class WCFSyncClient : BaseWCFSyncClient<OrgStructureWcfSyncServiceClient, IOrgStructureWcfSyncService>, ISynchronizationClient, IAuthenticatedSyncClient
    {
        public WCFSyncClient(Func<IWCFProxyHelper<OrgStructureWcfSyncServiceClient, IOrgStructureWcfSyncService>> wcfProxyAccessor, 
            SignDelegate signDelegate, ILoggerFacade logger, X509Certificate2 selfCertificate, Version clientVersion, IWorkerPartBuilder workerPartBuilder, 
            IOrgStructureDalFacade dalFacade, 
            IOrgStructureUoWService uowService)
            : base(wcfProxyAccessor, selfCertificate, clientVersion)
        {
            _logger = logger;
            _signDelegate = signDelegate;
            _dalFacade = dalFacade;
            _uowService = uowService;
            
            _divisionDtoMapper = new DivisionDtoMapper();
            _postDtoMapper = new PostDtoMapper();
            // The two delegates let the worker mapper resolve division and post identifiers; each
            // runs its query inside its own unit-of-work scope opened with the Suppress option and
            // throws instead of returning null when nothing matches, so a worker that refers to an
            // unknown division or post fails the whole mapping.
            _workerDtoMapper = new WorkerDtoMapper(
                workerPartBuilder, 
                divisionIdentifier => 
                {
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        var division =
                            _dalFacade.Repositories.DivisionRepository.Query(
                                new DivisionQueryParam { Identifier = divisionIdentifier }).FirstOrDefault();
                        if (division == null)
                        {
                            throw new Exception(String.Format("Не найдено подразделение {0}", divisionIdentifier));
                        }

                        return division;
                    }
                }, 
                postIdentifier => 
                {
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        var post =
                            _dalFacade.Repositories.PostRepository.Query(
                                new PostQueryParam { Identifier = postIdentifier }).FirstOrDefault();
                        if (post == null)
                        {
                            throw new Exception(String.Format("Не найдена должность {0}", postIdentifier));
                        }

                        return post;

                    }
                });
        }

        private readonly ILoggerFacade _logger;

        private readonly IOrgStructureDalFacade _dalFacade;
        private readonly SignDelegate _signDelegate;
        private readonly IOrgStructureUoWService _uowService;

        private readonly DivisionDtoMapper _divisionDtoMapper;
        private readonly PostDtoMapper _postDtoMapper;
        private readonly WorkerDtoMapper _workerDtoMapper;

        #region ISynchronizationClient Members

        /// <summary>
        /// Disposes the underlying WCF client only when it is not null; the mappers and injected
        /// services are left alone.
        /// </summary>
        public void Dispose()
        {
            if (_wcfClient != null)
            {
                _wcfClient.Dispose();
            }
        }

        public IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
        {
            // The server's challenge bytes from BeginAutheticate are read as a stream and signed
            // with the key identified by the certificate thumbprint, after the thumbprint passes
            // through the hex conversion helpers; EndAuthenticate then receives the signature.
            using (var stream = _wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random.AsStream())
            {
                Byte[] signBytes;
                Byte[] signature = _signDelegate(certificate.Thumbprint.StringToHex().HexToSpacedString(), stream, out signBytes);
                _wcfClient.Proxy.EndAuthenticate(signature);
            }

            // The version is checked only after the handshake succeeds; if the server reports this
            // version as too old, a SyncCriticalVersionException carrying the server's minimum
            // version stops the sync.
            var versionResult = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
            if (!versionResult.ClientVersionIsCorrect)
            {
                throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(versionResult.CriticalVersionString));
            }

            // Returns this, so the same object serves as both the plain and the authenticated
            // client.
            return this;
        }

        public System.Collections.Generic.IEnumerable<IDivision> GetDivisionsFromServer(ICompany company)
        {
            var divisionDtos = _wcfClient.Proxy.GetExistingDivisions(company.SyncIdentifier);
            // ToList runs the query at once, so each server DTO yields exactly one new division
            // entity; a lazy sequence would call CreateNew again on every enumeration.
            return divisionDtos.Select(d =>
            {
                IDivision division = _dalFacade.Repositories.DivisionRepository.CreateNew()
                    .ForCompany(company)
                    .Done();
                _divisionDtoMapper.MapFromDto(division, d);
                return division;
            }).ToList();
        }

        public void SendDivisionsToServer(ICompany company, System.Collections.Generic.IEnumerable<IDivision> divisions)
        {
            // All divisions go in one call as an array; an empty sequence sends an empty array.
            _wcfClient.Proxy.SetDivisions(company.SyncIdentifier, divisions.Select(d => _divisionDtoMapper.GetDto(d)).ToArray());
        }

        public System.Collections.Generic.IEnumerable<IPost> GetPostsFromServer(ICompany company)
        {
            var postsDto = _wcfClient.Proxy.GetExistingPosts(company.SyncIdentifier);
            return postsDto.Select(p =>
            {
                IPost post = _dalFacade.Repositories.PostRepository.CreateNew()
                    .ForCompany(company)
                    .Done();
                _postDtoMapper.MapFromDto(post, p);
                return post;
            }).ToList();
        }

        public void SendPostsToServer(ICompany company, System.Collections.Generic.IEnumerable<IPost> posts)
        {
            _wcfClient.Proxy.SetPosts(company.SyncIdentifier, posts.Select(p => _postDtoMapper.GetDto(p)).ToArray());
        }

        public System.Collections.Generic.IEnumerable<Guid> GetWorkersOnServerIdentifiers(ICompany company)
        {
            // Each returned identifier string is parsed to a Guid; a malformed one throws.
            return _wcfClient.Proxy.GetExistingWorkersIdentifiers(company.SyncIdentifier).Select(i => new Guid(i)).ToList();
        }

        public Boolean IsActualWorkerInfo(ICompany company, IWorker worker)
        {
            // The server decides from the full worker DTO whether the local data is current.
            return _wcfClient.Proxy.IsActualWorkerInfo(company.SyncIdentifier, _workerDtoMapper.GetDto(worker));
        }

        public void UpdateWorkerFromServer(ICompany company, IWorker worker)
        {
            var workerDto = _wcfClient.Proxy.GetWorkerInfo(company.SyncIdentifier, worker.Identifier.ToString());
            // A null result leaves the local worker unchanged rather than clearing it.
            if (workerDto != null)
            {
                _workerDtoMapper.MapFromDto(worker, workerDto);
            }
        }

        public void SendWorkerToServer(ICompany company, IWorker worker)
        {
            _wcfClient.Proxy.SetWorkerInfo(company.SyncIdentifier, _workerDtoMapper.GetDto(worker));
        }

        public void RemoveWorkerOnServer(ICompany company, Guid workerIdentifier)
        {
            _wcfClient.Proxy.RemoveWorker(company.SyncIdentifier, workerIdentifier.ToString());
        }

        #endregion
    }
}
