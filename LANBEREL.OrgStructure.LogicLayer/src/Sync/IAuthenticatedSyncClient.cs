/*
 * Declares an authenticated client that exchanges divisions, posts and workers of one company with
 * a server. It is disposable, so the caller must release it after syncing.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
	public interface IAuthenticatedSyncClient : IDisposable
	{
		IEnumerable<IDivision> GetDivisionsFromServer(ICompany company);
		void SendDivisionsToServer(ICompany company, IEnumerable<IDivision> divisions);
		IEnumerable<IPost> GetPostsFromServer(ICompany company);
		void SendPostsToServer(ICompany company, IEnumerable<IPost> posts);
		/// <summary>
		/// Returns only identifiers, so workers can be compared against local ones before any of
		/// them is fetched, sent or removed.
		/// </summary>
		IEnumerable<Guid> GetWorkersOnServerIdentifiers(ICompany company);
		bool IsActualWorkerInfo(ICompany company, IWorker worker);
		void UpdateWorkerFromServer(ICompany company, IWorker worker);
		void SendWorkerToServer(ICompany company, IWorker worker);
		void RemoveWorkerOnServer(ICompany company, Guid workerIdentifier);
	}
}
