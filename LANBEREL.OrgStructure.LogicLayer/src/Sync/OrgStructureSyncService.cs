/*
 * Keeps a company's divisions, posts and workers in step between the local store and a
 * synchronization server. Each public operation gets a client for the company's CEO certificate
 * and authenticates it with the result of GetCertificate. It then works through the shared DAL
 * facade repositories inside a unit-of-work scope. GetDataFromServer overwrites local data in
 * three separately committed stages: divisions, then posts, then workers. IsNeedSyncData compares
 * both sides read-only and stops at the first difference. SetDataToServer pushes local data and
 * removes server workers that have no local counterpart.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    public class OrgStructureSyncService : BaseSyncService, IOrgStructureSyncService
    {
        /// <summary>
        /// Builds a synchronization client for a certificate; each caller disposes the client it
        /// gets through a using block.
        /// </summary>
        readonly ISynchronizationClientFactory _synchronizationClientFactory;
        /// <summary>
        /// Gives access to the division, post and worker repositories that every operation reads or
        /// writes.
        /// </summary>
        readonly IOrgStructureDalFacade _dalFacade;
        /// <summary>
        /// Supplies the read-write scopes that the pull commits and the read-only scopes used by
        /// the comparison and the push.
        /// </summary>
        readonly IOrgStructureUoWService _uowService;

        public OrgStructureSyncService(ISynchronizationClientFactory synchronizationClientFactory, 
                                        IApplicationSettingsService settings,
                                        IOrgStructureDalFacade dalFacade,
                                        IOrgStructureUoWService uowService)
            : base(settings)
        {
            this._synchronizationClientFactory = synchronizationClientFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Forwards to GetDataFromServer, so an initial load and a later resync take the same path
        /// and both overwrite local data.
        /// </summary>
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            GetDataFromServer(company, progress, showView);
        }

        /// <summary>
        /// Синхронизирует структуру организации в текущей компании, если на сервере есть данные отличные от тех, что
        /// хранятся на клиенте. При этом локальные данные перезаписываются данными с сервера.
        /// </summary>
        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var client = GetClient(company.CeoCertificate))
            {
                // Every server call below goes through this authenticated client, not through the
                // raw client created for the CEO certificate.
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                progress.ReportProgress("Получение подразделений...");
                // Divisions have their own scope and are committed before posts are fetched, so a
                // later failure leaves the committed divisions in place.
                using (var localDataScope = _uowService.GetReadWriteScope())
                {
                    var divisionsOnServer = authenticatedClient.GetDivisionsFromServer(company);
                    foreach (IDivision divisionOnServer in divisionsOnServer)
                        _dalFacade.Repositories.DivisionRepository.Save(divisionOnServer);

                    // Runs after the server divisions are saved and keeps only local divisions
                    // whose Identifier the server lacks. For example, local A, B, C against server
                    // A, C leaves B. ToList materializes the list before the deleting loop.
                    var localDivisions = _dalFacade.Repositories.DivisionRepository.Query(new DivisionQueryParam()
                    {
                        ForCompany = company
                    }).Where(d => !divisionsOnServer.Any(dd => dd.Identifier == d.Identifier)).ToList();

                    foreach (IDivision divisionToDelete in localDivisions)
                    {
                        // Workers in the division to be deleted lose their Division reference and
                        // are saved first, so no worker is left pointing at a deleted division.
                        var workers =
                            _dalFacade.Repositories.WorkerRepository.Query(new WorkerQueryParam
                                                                               {ForDivision = divisionToDelete}).
                                ToList();
                        foreach (var worker in workers)
                        {
                            worker.Division = null;
                            _dalFacade.Repositories.WorkerRepository.Save(worker);
                        }
                        _dalFacade.Repositories.DivisionRepository.Delete(divisionToDelete);
                    }

                    localDataScope.Commit();
                }

                progress.ReportProgress("Получение должностей...");
                // Posts follow the division pattern: save all server posts, then delete local ones
                // the server lacks, in a separately committed scope.
                using (var localDataScope = _uowService.GetReadWriteScope())
                {
                    var postsOnServer = authenticatedClient.GetPostsFromServer(company);
                    foreach (IPost postOnServer in postsOnServer)
                        _dalFacade.Repositories.PostRepository.Save(postOnServer);

                    var localPosts = _dalFacade.Repositories.PostRepository.Query(new PostQueryParam()
                    {
                        ForCompany = company
                    }).Where(d => !postsOnServer.Any(dd => dd.Identifier == d.Identifier)).ToList();

                    foreach (IPost postToDelete in localPosts)
                    {
                        // As with divisions, workers are detached from the post and saved before
                        // the post itself is deleted.
                        var workers =
                            _dalFacade.Repositories.WorkerRepository.Query(new WorkerQueryParam
                                                                               {ForPost = postToDelete}).ToList();
                        foreach (var worker in workers)
                        {
                            worker.Post = null;
                            _dalFacade.Repositories.WorkerRepository.Save(worker);
                        }
                        _dalFacade.Repositories.PostRepository.Delete(postToDelete);
                    }

                    localDataScope.Commit();
                }

                progress.ReportProgress("Получение сотрудников...");
                using (var localDataScope = _uowService.GetReadWriteScope())
                {
                    // Only worker identifiers come back as a list; each worker's data is then
                    // filled in by the client, one worker at a time.
                    var workersIdentifiersOnServer = authenticatedClient.GetWorkersOnServerIdentifiers(company);
                    // Filtered by the company identifier as a string, unlike divisions and posts,
                    // which filter by the company object.
                    var localWorkers = _dalFacade.Repositories.WorkerRepository.Query(new WorkerQueryParam
                                                                                          {
                                                                                              ForCompanyIdentifier = company.Identifier.ToString()
                                                                                          }).ToList();

                    foreach (var workerIdentifierOnServer in workersIdentifiersOnServer)
                    {
                        // Reuses the local worker with the same identifier or creates one bound to
                        // the company. For example, server ids 1 and 2 against local 1 update
                        // worker 1 and create worker 2.
                        var localWorker = localWorkers.FirstOrDefault(w => w.Identifier == workerIdentifierOnServer) 
                                ?? _dalFacade.Repositories.WorkerRepository.CreateNew().ForCompany(company).Done(); 
                        // Gives a newly created worker the server's identifier before it is filled
                        // and saved; for a matched worker the value is unchanged.
                        localWorker.Identifier = workerIdentifierOnServer;
                        authenticatedClient.UpdateWorkerFromServer(company, localWorker);
                        _dalFacade.Repositories.WorkerRepository.Save(localWorker);
                    }

                    // Uses the list taken before the loop, so newly created workers are never
                    // candidates. Each earlier local worker whose identifier the server does not
                    // report is deleted.
                    foreach (var localWorkerToDelete in localWorkers.Where(w => !workersIdentifiersOnServer.Contains(w.Identifier)).ToList())
                        _dalFacade.Repositories.WorkerRepository.Delete(localWorkerToDelete);

                    localDataScope.Commit();
                }
            }
        }

        /// <summary>
        /// Checks divisions, then posts, then workers, and returns true at the first difference. It
        /// returns false only when all three agree. Only a read-only scope is opened, so nothing is
        /// written locally.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            using (var client = GetClient(company.CeoCertificate))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                using (_uowService.GetReadonlyScope())
                {
                    var localDivisions = _dalFacade.Repositories.DivisionRepository.Query(new DivisionQueryParam
                                                                                          {ForCompany = company}).ToList();
                    var divisionsOnServer = authenticatedClient.GetDivisionsFromServer(company);
                    // Two-way identifier check: an identifier present on only one side means the
                    // sets differ. For example, local A, B against server A, C returns true.
                    if (localDivisions.Any(d => !divisionsOnServer.Any(dd => dd.Identifier == d.Identifier)) ||
                        divisionsOnServer.Any(d => !localDivisions.Any(dd => dd.Identifier == d.Identifier)))
                        return true;

                    foreach (var localDivision in localDivisions)
                    {
                        // First cannot throw here, because the check above has already returned if
                        // any local identifier was missing on the server.
                        var serverDivision =
                            divisionsOnServer.First(d => d.Identifier == localDivision.Identifier);

                        // With equal identifier sets, a differing title, email, manager or phone
                        // number on any division still requires a sync.
                        if (serverDivision.DivisionTitle != localDivision.DivisionTitle ||
                            serverDivision.Email != localDivision.Email ||
                            serverDivision.Manager != localDivision.Manager ||
                            serverDivision.PhoneNumber != localDivision.PhoneNumber)
                            return true;
                    }

                    var localPosts = _dalFacade.Repositories.PostRepository.Query(new PostQueryParam
                                                                                      {ForCompany = company}).ToList();
                    var postsOnServer = authenticatedClient.GetPostsFromServer(company);
                    // Same two-way identifier check as for divisions, applied to posts.
                    if (localPosts.Any(d => !postsOnServer.Any(dd => dd.Identifier == d.Identifier)) ||
                        postsOnServer.Any(d => !localPosts.Any(dd => dd.Identifier == d.Identifier)))
                        return true;

                    foreach (var localPost in localPosts)
                    {
                        var serverPost = postsOnServer.First(d => d.Identifier == localPost.Identifier);

                        // The title is the only post field compared.
                        if (serverPost.PostTitle != localPost.PostTitle)
                            return true;
                    }

                    var workersIdentifiersOnServer = authenticatedClient.GetWorkersOnServerIdentifiers(company);
                    var localWorkers = _dalFacade.Repositories.WorkerRepository.Query(new WorkerQueryParam
                    {
                        ForCompanyIdentifier = company.Identifier.ToString()
                    }).ToList();

                    // Workers differ if either identifier set has an extra entry. Because of
                    // short-circuiting, the client is asked about each local worker's info only
                    // when the sets match, and it stops at the first worker reported as not
                    // actual.
                    if (localWorkers.Any(w => !workersIdentifiersOnServer.Contains(w.Identifier)) ||
                        workersIdentifiersOnServer.Any(i => !localWorkers.Any(w => w.Identifier == i)) ||
                        localWorkers.Any(w => !authenticatedClient.IsActualWorkerInfo(company, w)))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Синхронизирует структуру организации в текущей компании, передавыя все данные на сервер.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
            // Pushes divisions, posts and workers in that order, reading local data only, so no
            // scope is committed.
            using (var client = GetClient(company.CeoCertificate))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                using (_uowService.GetReadonlyScope())
                {
                    var divisions = _dalFacade.Repositories.DivisionRepository.Query(new DivisionQueryParam
                                                                                         {
                                                                                             ForCompany = company
                                                                                         }).ToList();
                    // Divisions, and posts below, go to the server as whole lists in one call
                    // each, while workers are sent one at a time.
                    authenticatedClient.SendDivisionsToServer(company, divisions);

                    var posts = _dalFacade.Repositories.PostRepository.Query(new PostQueryParam
                                                                                 {
                                                                                     ForCompany = company
                                                                                 }).ToList();
                    authenticatedClient.SendPostsToServer(company, posts);

                    // Server worker identifiers are read before any worker is sent, so the removal
                    // step compares against the server's state before this push.
                    var workersIdentifiersOnServer = authenticatedClient.GetWorkersOnServerIdentifiers(company);
                    var localWorkers = _dalFacade.Repositories.WorkerRepository.Query(new WorkerQueryParam
                    {
                        ForCompanyIdentifier = company.Identifier.ToString()
                    }).ToList();
                    foreach (var localWorker in localWorkers)
                        authenticatedClient.SendWorkerToServer(company, localWorker);

                    // Removes server workers that have no local counterpart. For example, server
                    // 1, 2, 3 against local 1, 3 removes 2. ToList fixes the set before the
                    // removal calls.
                    foreach (var workerIdentifierToDelete in workersIdentifiersOnServer.Where(i => !localWorkers.Any(w => w.Identifier == i)).ToList())
                        authenticatedClient.RemoveWorkerOnServer(company, workerIdentifierToDelete);
                }
            }
        }

        /// <summary>
        /// Shared by all three operations; the returned client is disposable and each caller owns
        /// and disposes it.
        /// </summary>
        protected ISynchronizationClient GetClient(X509Certificate2 certificate)
        {
            return _synchronizationClientFactory.GetSyncClient(certificate);
        }
    }
}
