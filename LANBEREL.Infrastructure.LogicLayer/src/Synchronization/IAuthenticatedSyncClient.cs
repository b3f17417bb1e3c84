/*
 * Contract for an already authenticated sync-service client that handles sync accounts and company
 * info, keyed by company objects, certificates or a CEO certificate thumbprint; it is disposable,
 * so callers release it when done.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
	public interface IAuthenticatedSyncClient : IDisposable
	{
		bool IsSyncAccountExist(string syncIdentifier);

		OperationStatus SetCompanyInfo(ICompany company, X509Certificate2 certificate);
		OperationStatus UpdateCompanyData(ICompany company);
		OperationStatus RemoveCompanyInfo(ICompany company);
		/// <summary>
		/// Returns account creation details rather than the OperationStatus that the company info
		/// calls give.
		/// </summary>
		AccountCreationInfo CreateAccount(ICompany company, X509Certificate2 certificate);
		bool IsCompanyExist(string ceoCertificateThumbprint);
		IEnumerable<SyncAccountInfo> GetExistingAccounts(string ceoCertificateThumbprint);
		bool IsActualCompanyInfo(ICompany company, X509Certificate2 certificate);
	}
}
