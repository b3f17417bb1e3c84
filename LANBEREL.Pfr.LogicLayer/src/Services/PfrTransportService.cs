/*
 * Prepares an outgoing exchange for sending. BuildPackage picks the target PFR department and
 * writes its registration number and email into the transaction. It then collects the
 * document-flow parameters (department, letter kind, encryption thumbprints, main KPP), has a
 * PackageManager build the packet and marks the transaction SendReady. For EVD layouts the
 * department may be replaced by one named by the PFR code in the transaction subject. Department
 * lookups run in a read-committed unit-of-work scope and throw when the code is missing from the
 * directory.
 */
namespace LANBEREL.Pfr.LogicLayer.Services
{
	using global::LANBEREL.Pfr.DAL;
	using global::LANBEREL.Pfr.DAL.DocFlow.Enums;
	using global::LANBEREL.Pfr.DAL.Entities;
	using global::LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
	using global::LANBEREL.Pfr.LogicLayer.StatusUpdater;
	using global::LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
	using global::LANBEREL.Pfr.Repository;
	using global::LANBEREL.Pfr.Repository.Enums;
	using global::LANBEREL.Pfr.Transport;
	using global::LANBEREL.Pfr.Transport.Packaging;
	using global::LANBEREL.UnitOfWork;
	using global::LANBEREL.Utility.Crypto;
	using LANBEREL.Repository.Enums;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class PfrTransportService : IPfrTransportService
	{
		public PfrTransportService(IStatusUpdater statusUpdater, IPfrDalFacade dalFacade, IPfrUoWService uowService, IExchangesSettingsService exchangesSettingsService,
			IPfrSettingsService settings, IPackageFactory packageFactory, ICryptoService cryptoService)
		{
			_statusUpdater = statusUpdater;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_exchangesSettingsService = exchangesSettingsService;
			_settings = settings;
			_packageFactory = packageFactory;
			_cryptoService = cryptoService;
		}

		#region Implementation of ITransportService

		/// <summary>
		/// Собирает пакет для отправки для для транзакции
		/// </summary>
		/// <param name="transaction"></param>
		public void BuildPackage(ITransaction transaction, IDocumentExchange docEx, SignerRole role, IConnection connection, string kpp)
		{
			Dictionary<AdditionalDocFlowParams, object> additParams = new Dictionary<AdditionalDocFlowParams, object>();
			//находим орган ПФР
			IPFRDepartment targetDepartment = _exchangesSettingsService.GetDepartmentForExchange(connection, docEx.Type, docEx.IsEVDLayout || docEx.IsWorkerStateRequest);
			//запись в ТХ
			transaction.ToRegNumber = targetDepartment.RegistrationNumber;
			transaction.To = targetDepartment.Email;
			// The replacement department is used for the parameters and encryption certificates
			// below, while the transaction keeps the address written above.
			if (docEx.IsEVDLayout)
			{
				//что бы получить код ПФР для отправки ЭВД из наименования пакета,
				//нужно перезаписать тип устанавливаемой информации в доп параметрах
				targetDepartment = GetDepartment(transaction, connection, docEx, PFRLetterKind.LayotEDV);
				// An EVD layout exchange that also has one of the flags below would add PFRLetterKind
				// twice and throw.
				additParams.Add(AdditionalDocFlowParams.PFRLetterKind, PFRLetterKind.LayotEDV);
			}
			additParams.Add(AdditionalDocFlowParams.PFRDepartment, targetDepartment);

			// Only the first matching flag adds a letter kind; when none is set and the exchange
			// is not an EVD layout, no PFRLetterKind parameter is added.
			if (docEx.IsConcessionalProfessions)
				additParams.Add(AdditionalDocFlowParams.PFRLetterKind, PFRLetterKind.ConcessionalProfessions);
			else if (docEx.IsPensionAssignment)
				additParams.Add(AdditionalDocFlowParams.PFRLetterKind, PFRLetterKind.PensionAssignment);
			else if (docEx.IsWorkerStateRequest)
				additParams.Add(AdditionalDocFlowParams.PFRLetterKind, PFRLetterKind.WorkerStateRequest);
			else if (docEx.IsInformationCollectionForm)
			{
				// This picks the first form item whose DocumentType occurs among the documents of
				// any transaction in the exchange; First throws if none matches.
				additParams.Add(AdditionalDocFlowParams.PFRLetterKind,
					InformationCollectionForm
						.Items
						.First(f => docEx
							.Transactions
							.SelectMany(t => t.Documents)
							.Any(d => d.DocumentType == f.DocumentType))
						.LetterKind);
			}

			//расчет add параметров
			string responseTo = docEx.ResponseTo;
			// Signing always uses the company CeoCertificateThumbprint, separately from the
			// encryption list below.
			string thumprint = connection.Company.CeoCertificateThumbprint;

			// SendPfr encrypts only to the configured PFR certificate. In ToDepartment mode the
			// department's main certificate comes first, then its other certificates, and, when
			// inf:IsCERepMode is on, the CEO and inf:SosServerThumbprint thumbprints; Union drops
			// any repeats. Other modes use the inf:SosServerThumbprint value alone. Example: main
			// certificate A with certificates A and B gives A, B.
			IEnumerable<string> cryptCertificates = docEx.Type == ExchangeType.SendPfr
				? new[] { _settings.GetSetting<string>("pfr:PfrCertificateThumbprint") }
				: connection.CryptMode == CryptMode.ToDepartment
					? new[] { targetDepartment.CertThumbprint }
						.Union(targetDepartment
							.Certificates
							.Where(c => c.CertificateThumbprint != targetDepartment.CertThumbprint)
							.Select(c => c.CertificateThumbprint))
						.Union(_settings.GetSetting<bool>("inf:IsCERepMode")
							? new[] { connection.Company.CeoCertificateThumbprint, _settings.GetSetting<string>("inf:SosServerThumbprint") }
							: new string[0])
						.ToArray()
					: new[] { _settings.GetSetting<string>("inf:SosServerThumbprint") };

			additParams.Add(AdditionalDocFlowParams.TargetCErtificatesThumbprints, cryptCertificates);
			additParams.Add(AdditionalDocFlowParams.MainKPP, kpp);

			PackageManager.CreateManager(transaction, docEx, connection, _cryptoService, _packageFactory, additParams, _dalFacade)
				.BuildPacket(role, thumprint, responseTo, additParams, false);
			// The status becomes SendReady only after BuildPacket returns; an exception there
			// leaves it unchanged.
			_statusUpdater.UpdateTransactionStatus(docEx, transaction, global::LANBEREL.Pfr.DAL.Enums.TransactionStatus.SendReady);
		}

		/// <summary>
		/// The department already in transaction.ToRegNumber is reused unless the main department,
		/// or else an additional one if present, allows sending to any department for this exchange
		/// type and letter kind. When one of them does, the PFR agency code parsed from the subject
		/// by EvdLayoutPFRFileName picks the department.
		/// </summary>
		private IPFRDepartment GetDepartment(ITransaction transaction, IConnection connection, IDocumentExchange exchange, PFRLetterKind? letterKind = null)
		{
			if (!_exchangesSettingsService.IsAllowSendingToAnyDepartment(connection.MainPfrDepartment, exchange.Type, letterKind))
				if (connection.AdditionalPfrDepartment == null || !_exchangesSettingsService.IsAllowSendingToAnyDepartment(connection.AdditionalPfrDepartment, exchange.Type, letterKind))
					return GetDepartment(transaction.ToRegNumber);
			string pfrBranchCode = new EvdLayoutPFRFileName(transaction.Subject).CodePFRAgency;
			return GetDepartment(pfrBranchCode);
		}

		private IPFRDepartment GetDepartment(string departmentCode)
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
			{
				IPFRDepartment dep = _dalFacade.Repositories.PFRDepartmentRepository.Query(new PfrDepartmentQueryParam
				{
					RegNumber = departmentCode
				}).FirstOrDefault();
				// An unknown code throws a plain Exception whose message asks for the department
				// to be added to the department directory.
				if (dep == null)
					throw new Exception(String.Format("Заведите орган ПФР {0} в справочнике органов ПФР", departmentCode));

				return dep;
			}
		}

		#endregion

		private string[] GetPFRDepExtraCertThumbprints(IPFRDepartment dep, string cryptThumb)
		{
			return dep.Certificates
					.Where(c => c.CertificateThumbprint != cryptThumb)
					.Select(c => c.CertificateThumbprint)
					.ToList()
				.ToArray();
		}

		protected readonly IPackageFactory _packageFactory;

		protected IStatusUpdater _statusUpdater;

		protected ITransactionMimeBuilderFactory _mimeBuilderFactory;
		protected readonly ICryptoService _cryptoService;
		private readonly IPfrSettingsService _settings;

		private IPfrDalFacade _dalFacade;
		private IPfrUoWService _uowService;
		protected IExchangesSettingsService _exchangesSettingsService;
	}
}
