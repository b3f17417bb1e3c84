/*
 * Builds outgoing tax documents that answer an incoming requirement, and decides whether the user
 * may respond to it. AutoCreateInventory, CreateExplanation and GenerateLetter share one flow:
 * pick the sender INN from the procuration or the company, build a file name, feed the current
 * form data from ActualData(true) to a builder from _autoCreationFactory, and save the result as a
 * new document on the same route inside a unit-of-work scope. After the scope closes they bump the
 * reporting counter and publish events so the trees refresh and the draft-requirement node is
 * selected. SetUserProcessCanExecute scans related documents to set _canUserProcess and
 * CanShowInventory, and ValidateAndSaveForm gates saving on form validation.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.FormInfrastructure.Enums;
using TORDALOR.Crypto;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.NameCreators;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_OBRNP_1_852_01_05_03_01;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.Module.Views
{
	#region ViewModel IOC

	public sealed partial class TaxDocumentViewModel : UIFreezeIndicatorViewModel, ITaxDocumentViewModel
	{

		private void AutoCreateInventory(InventoryCreateEvent arg)
		{
			// The attachment name is the base identifier that the builder fills from, and it is
			// passed again to FillFromDocument.
			var initialDocumentBaseIdentifier = arg.AttachmentName;

			using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				var procurationInfo = GetProcurationInfo();
				string innFromAbonentOrrepresentative;
				bool isIndividual;
				// A procuration is used only when the connected user is not the CEO and one
				// exists; otherwise the company's own INN and individual flag apply.
				// CreateExplanation and GenerateLetter repeat this same choice.
				if (!_connection.IsCeo && procurationInfo.IsNotNull())
				{
					innFromAbonentOrrepresentative = procurationInfo.Inn;
					isIndividual = procurationInfo.IsIndividual;
				}
				else
				{
					innFromAbonentOrrepresentative = _connection.Company.InnString;
					isIndividual = _connection.IsIndividual;
				}

				// The file name is built from the sender, the route's KPP and tax code and a fresh
				// uppercase GUID, so every call yields a different name. KppTo and KppThrough both
				// receive the route's tax code. The operator code and additional-info pair is what
				// sets this name apart from the ones built in the other two methods.
				var formNameParameters = new ParamsCatalog<FormNameCreateParams>().AddParameter(FormNameCreateParams.IsInfoPerson, isIndividual)
					.AddParameter(FormNameCreateParams.Inn, innFromAbonentOrrepresentative)
					.AddParameter(FormNameCreateParams.KppFrom, _document.RelatedRoute.KppString)
					.AddParameter(FormNameCreateParams.KppTo, _document.RelatedRoute.TaxCode)
					.AddParameter(FormNameCreateParams.KppThrough, _document.RelatedRoute.TaxCode)
					.AddParameter(FormNameCreateParams.CreationDate, DateTime.Now)
					.AddParameter(FormNameCreateParams.Guid, Guid.NewGuid().ToString("D").ToUpper())
					.AddParameter(FormNameCreateParams.OperatorCode, "ON")
					.AddParameter(FormNameCreateParams.AdditionalInfo, "DOCNPNO");
				var fileName = new TaxNameCreator().CreateFormName(formNameParameters);

				using (var inStream = LANBEREL.Utility.Streams.StreamLocator.GetTempStream(ActualData(true)))
				{
					// The KND comes from the inventoryKND field with version string "5.01", and
					// the saved document below uses the matching decimal 5.01m.
					var builder = _autoCreationFactory.GetBuilderByKndAndVersion(inventoryKND, "5.01", initialDocumentBaseIdentifier, fileName, _connection, _document.RelatedRoute);
					var res = builder.Initialize(arg.InventoryType).FillFromDocument(inStream, initialDocumentBaseIdentifier).GetResult();
					res.DataStream.Position = 0;

					// On an error result the method returns inside the scope, so Commit is never
					// reached, and no counter or event below is touched.
					if (res.Status == AutoGenerationStatus.Error)
					{
						return;
					}

					// The new document takes the builder's output as its content. Position is
					// reset after the copy so later readers start at the beginning.
					var document = _dalFacade.Repositories.DocumentRepository.CreateNew().Knd(inventoryKND).Version(5.01m).ForRoute(_document.RelatedRoute).Done();
					res.DataStream.StreamCopyTo(document.Content);
					document.Content.Position = 0;

					// Name and OriginalName are the same value: the generated file name plus
					// ".xml".
					var name = "{0}.xml".SetParams(fileName);
					document.Name = name;
					document.OriginalName = name;
					document.ContentType = DocumentContentType.DocNalNalogPlatOtm;
					document.Order693ContentType = ContentType.DocNalNalogPlatOtm;

					document.InitialDocumentIdentifier = arg.InitialDocumentIdentifier;

					AddTax(document, inStream);

					// The tax name gets a suffix with the requirement's date and number only when
					// both are non-empty; if either is missing it stays as AddTax set it.
					if (arg.InitialDocumentCreationDate.IsNotNullEmpty() && arg.InitialDocumentDocNumber.IsNotNullEmpty())
					{
						document.Tax.Name += string.Format("(в ответ на требование {0} {1})", arg.InitialDocumentCreationDate, arg.InitialDocumentDocNumber);
					}

					document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
					document.TaxDepartmentCode = _document.TaxDepartmentCode;
					document.RelayTaxDepartmentCode = _document.RelayTaxDepartmentCode;

					// Save and Commit run only on the success path. The statistics and events
					// after the scope assume the document was committed.
					_dalFacade.Repositories.DocumentRepository.Save(document);
					scope.Commit();
				}
			}
			// These run after the scope has been disposed, so subscribers that reload from the
			// repository see the committed document.
			_reportingStatistic.IncrementCounter(_connection.Company, _document.RelatedRoute, CounterType.CreateDekl);
			_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
			_eventAggregator.GetEvent<DocumentChangedEvent>().Publish(null);

			var msg = new TaxTreeNodeSelectionArg(NavigationTreeSelectionMode.Update, NavigationTreeNodes.DraftRequirement, _connection.Identifier);

			_eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(msg);
		}

		/// <summary>
		/// Returns the flag that SetUserProcessCanExecute sets, so it is true only while a
		/// signature notice exists for a document.
		/// </summary>
		private bool CanHandleAutoCreateInventory()
		{
			return CanShowInventory;
		}

		/// <summary>
		/// The success message appears only when GenerateLetter returns a document. The attachments
		/// view is refreshed either way, including after a failure or an early return.
		/// </summary>
		private void HandleAutoCreateLetter(RequestCreateEvent request)
		{
			var resultDocument = GenerateLetter(request);
			if (resultDocument != null)
			{
				InfoDialog.Raise(Resources.Tax.Text.CreatingRequestSuccess);
			}

			SetRequirementAttachmentsView();
		}

		private void CreateExplanation(CreateExplanationEvent arg)
		{
			var initialDocumentBaseIdentifier = arg.AttachmentName;

			using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				var procurationInfo = GetProcurationInfo();
				string innFromAbonentOrrepresentative;
				bool isIndividual;
				if (!_connection.IsCeo && procurationInfo.IsNotNull())
				{
					innFromAbonentOrrepresentative = procurationInfo.Inn;
					isIndividual = procurationInfo.IsIndividual;
				}
				else
				{
					innFromAbonentOrrepresentative = _connection.Company.InnString;
					isIndividual = _connection.IsIndividual;
				}

				var formNameParameters = new ParamsCatalog<FormNameCreateParams>().AddParameter(FormNameCreateParams.IsInfoPerson, isIndividual)
					.AddParameter(FormNameCreateParams.Inn, innFromAbonentOrrepresentative)
					.AddParameter(FormNameCreateParams.KppFrom, _document.RelatedRoute.KppString)
					.AddParameter(FormNameCreateParams.KppTo, _document.RelatedRoute.TaxCode)
					.AddParameter(FormNameCreateParams.KppThrough, _document.RelatedRoute.TaxCode)
					.AddParameter(FormNameCreateParams.CreationDate, DateTime.Now)
					.AddParameter(FormNameCreateParams.Guid, Guid.NewGuid().ToString("D").ToUpper())
					.AddParameter(FormNameCreateParams.OperatorCode, "UT")
					.AddParameter(FormNameCreateParams.AdditionalInfo, "POYASNSOOB");
				var fileName = new TaxNameCreator().CreateFormName(formNameParameters);

				// Unlike the inventory, the KND and version come from the schema form info for
				// "1150129". The version is formatted as "0.00", so 5.01 becomes "5.01".
				var form = _schemasFacade.GetFormInfo("1150129");

				using (var inStream = LANBEREL.Utility.Streams.StreamLocator.GetTempStream(ActualData(true)))
				{
					var builder = _autoCreationFactory.GetBuilderByKndAndVersion(form.KND, form.Version?.ToString("0.00"), initialDocumentBaseIdentifier, fileName, _connection, _document.RelatedRoute);
					var res = builder
							.Initialize()
							.FillFromDocument(inStream, initialDocumentBaseIdentifier)
							.GetResult();

					res.DataStream.Position = 0;

					if (res.Status == AutoGenerationStatus.Error)
					{
						// As in AutoCreateInventory, an error leaves the scope uncommitted. The
						// dialog handling and the view refresh at the end of this method are also
						// skipped.
						return;
					}

					var document = _dalFacade.Repositories.DocumentRepository.CreateNew().Knd(form.KND).Version(form.Version.Value).ForRoute(_document.RelatedRoute).Done();
					res.DataStream.StreamCopyTo(document.Content);
					document.Content.Position = 0;

					var name = "{0}.xml".SetParams(fileName);
					document.Name = name;
					document.OriginalName = name;
					document.ContentType = DocumentContentType.DocNalNalogPlatOtm;
					document.Order693ContentType = ContentType.DocNalNalogPlatOtm;

					document.InitialDocumentIdentifier = arg.InitialDocumentIdentifier;

					AddTax(document, inStream);

					document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
					document.TaxDepartmentCode = _document.TaxDepartmentCode;
					document.RelayTaxDepartmentCode = _document.RelayTaxDepartmentCode;

					_dalFacade.Repositories.DocumentRepository.Save(document);
					scope.Commit();
				}
			}
			_reportingStatistic.IncrementCounter(_connection.Company, _document.RelatedRoute, CounterType.CreateDekl);
			_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
			_eventAggregator.GetEvent<DocumentChangedEvent>().Publish(null);
			
			var msg = new TaxTreeNodeSelectionArg(NavigationTreeSelectionMode.Update, NavigationTreeNodes.DraftRequirement, _connection.Identifier);

			_eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(msg);

			// When the caller asks to open the new document, the dialog is allowed to close.
			// Otherwise a notice tells the user it was added to drafts.
			if (arg.NeedOpenAfterCreation)
			{
				CanCloseDialog = true;
			}
			else
			{
				InfoDialog.Raise("Уведомление добавлено в черновики");
			}

			SetRequirementAttachmentsView();
		}

		/// <summary>
		/// Returns the saved document, or null when there is no CEO certificate, the builder
		/// reports an error, or any exception is thrown. Exceptions are logged and shown, not
		/// rethrown.
		/// </summary>
		private IDocument GenerateLetter(RequestCreateEvent request)
		{
			// The CEO certificate subject supplies the signer's name and document number below, so
			// without a certificate the user is asked to insert the key carrier and nothing is
			// built.
			if (_connection.Company.CeoCertificate == null)
			{
				InfoDialog.Raise("Вставьте ключевой носитель.");
				return null;
			}
			try
			{
				
				var forFileName = request.AttachmentName;
				IDocument document;

				using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
				{
					var procurationInfo = GetProcurationInfo();
					string innFromAbonentOrrepresentative;
					bool isIndividual;
					if (!_connection.IsCeo && procurationInfo.IsNotNull())
					{
						innFromAbonentOrrepresentative = procurationInfo.Inn;
						isIndividual = procurationInfo.IsIndividual;
					}
					else
					{
						innFromAbonentOrrepresentative = _connection.Company.InnString;
						isIndividual = _connection.IsIndividual;
					}

					var formNameParameters = new ParamsCatalog<FormNameCreateParams>().AddParameter(FormNameCreateParams.IsInfoPerson, isIndividual)
						.AddParameter(FormNameCreateParams.Inn, innFromAbonentOrrepresentative)
						.AddParameter(FormNameCreateParams.KppFrom, _document.RelatedRoute.KppString)
						.AddParameter(FormNameCreateParams.KppTo, _document.RelatedRoute.TaxCode)
						.AddParameter(FormNameCreateParams.KppThrough, _document.RelatedRoute.TaxCode)
						.AddParameter(FormNameCreateParams.CreationDate, DateTime.Now)
						.AddParameter(FormNameCreateParams.Guid, Guid.NewGuid().ToString("D").ToUpper())
						.AddParameter(FormNameCreateParams.OperatorCode, "IU")
						.AddParameter(FormNameCreateParams.AdditionalInfo, "OBRNP");
					var fileName = new TaxNameCreator().CreateFormName(formNameParameters);

					var attachData = ActualData(true);

					using (var streamContent = LANBEREL.Utility.Streams.StreamLocator.GetTempStream(attachData))
					{
						// Uses the obrKND field with version "5.03", matching the 5.03m used when
						// the document is created.
						var builder = _autoCreationFactory.GetBuilderByKndAndVersion(obrKND	, "5.03", forFileName, fileName, _connection, _document.RelatedRoute);
						var initializedDocBuilder = builder.Initialize();
						// The second delegate reassigns the captured local initializedDocBuilder,
						// so the builder checked and used below is the one FillFromDocument
						// returned. The first delegate sets CanCloseDialog.
						_errorsHandlerService.CreateAction("BuildDocument",
														   "Формирование документа",
														   "Невозможно сформировать документ",
														   () =>
														   {
															   CanCloseDialog = true;
														   },
														   () =>
														   {
															   initializedDocBuilder = initializedDocBuilder.FillFromDocument(streamContent, forFileName);
														   }
														  );

						// Only builders of this type get the signer, address, sender and taxpayer
						// details. Any other builder is used as filled.
						if (initializedDocBuilder is IObrDocAutoBuilder)
						{
							var myBuilder = initializedDocBuilder as IObrDocAutoBuilder;

							IBaseFioEntity fio = new FioEntity(Helper.GetFioFromNameComponent(_connection.Company.CeoCertificate.Subject));
							var docNum = Helper.GetNameComponent(_connection.Company.CeoCertificate.Subject, "T");
							// The signer is marked as acting under a power-of-attorney document
							// when the company is represented by another company or the user is
							// not the CEO. Otherwise the signer is marked as an official.
							var vPolnMochDok = (_connection.Company.RepresentedBy.IsNotNull() || !_connection.IsCeo) ? ФайлДокументПодписантПрПодп.PolnomochDok : ФайлДокументПодписантПрПодп.IspDolgnLic;

							myBuilder
								.SetAbonentKpp(_document.RelatedRoute.KppString)
								.SetAddress(_connection.Company.Address)
								.SetSigner(fio.Имя, fio.Фамилия, fio.Отчество, docNum, vPolnMochDok)
								.SetRelayTaxCode(_document.RelatedRoute.TaxCode);

							// The represented-by company, when present, stands in for the
							// connected company as the taxpayer in SetNp and in the fallback
							// sender branch.
							var company = (_connection.Company.RepresentedBy ?? _connection.Company);

							// The sender follows the same rule as the INN choice above. A
							// procuration sender is set as an organization with KPP and name, or
							// as an individual entrepreneur with a FIO. Without a procuration, the
							// company's TaxpayerType picks the form, and the certificate's FIO is
							// used for a non-organization.
							if (!_connection.IsCeo && procurationInfo.IsNotNull())
							{
								if (!procurationInfo.IsIndividual)
								{
									myBuilder.SetOrgSender(procurationInfo.Inn, procurationInfo.Kpp, procurationInfo.Name);
								}
								else
								{
									myBuilder.SetIPSender(procurationInfo.Inn, new FioEntity(procurationInfo.Fio));
								}
							}
							else
							{
								if (company.TaxpayerType == TaxpayerTypeEnum.Organization)
								{
									myBuilder.SetOrgSender(company.InnString, _document.RelatedRoute.KppString, company.CompanyFullName);
								}
								else
								{
									myBuilder.SetIPSender(company.InnString, fio);
								}
							}
							

							myBuilder.SetNp(company.InnString, company.CompanyFullName);
						}

						var res = initializedDocBuilder.GetResult();
						if (res.Status == AutoGenerationStatus.Error)
						{
							return null;
						}

						document = _dalFacade.Repositories.DocumentRepository.CreateNew().Knd(obrKND).Version(5.03m).ForRoute(_document.RelatedRoute).Done();
						// Unlike the other two methods, a null output stream is tolerated here,
						// and the document is then saved without copied content.
						if (res.DataStream != null)
						{
							res.DataStream.Position = 0;
							res.DataStream.StreamCopyTo(document.Content);
						}

						var name = "{0}.xml".SetParams(fileName);
						document.Name = name;
						document.OriginalName = name;
						// ContentType differs from the explanation and inventory
						// (RequestForAnnul), while Order693ContentType stays the same. A fixed
						// Theme is also set.
						document.ContentType = DocumentContentType.RequestForAnnul;
						document.Order693ContentType = ContentType.DocNalNalogPlatOtm;

						document.InitialDocumentIdentifier = request.InitialDocumentIdentifier;
						document.Theme = "Обращение налогоплательщика";

						AddTax(document, streamContent);

						if (request.InitialDocumentCreationDate.IsNotNullEmpty() && request.InitialDocumentDocNumber.IsNotNullEmpty())
						{
							document.Tax.Name += string.Format("(в ответ на требование {0} {1})", request.InitialDocumentCreationDate, request.InitialDocumentDocNumber);
						}

						document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
						document.TaxDepartmentCode = _document.TaxDepartmentCode;
						document.RelayTaxDepartmentCode = _document.RelayTaxDepartmentCode;

						_dalFacade.Repositories.DocumentRepository.Save(document);
						scope.Commit();
					}
				}
				_reportingStatistic.IncrementCounter(_connection.Company, _document.RelatedRoute, CounterType.CreateDekl);
				_eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
				_eventAggregator.GetEvent<DocumentChangedEvent>().Publish(null);

				var msg = new TaxTreeNodeSelectionArg(NavigationTreeSelectionMode.Update, NavigationTreeNodes.DraftRequirement, _connection.Identifier);

				_eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(msg);

				return document;
			}
			catch (Exception ex)
			{
				// The full message, including whatever FullMessage gathers from the exception,
				// goes to the log, while the user sees only ex.Message.
				_logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
				ErrorDialog.Raise(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Recomputes _canUserProcess and CanShowInventory from the documents related to _document,
		/// then refreshes the attachments view.
		/// </summary>
		private void SetUserProcessCanExecute()
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;
				// Only non-waiting, non-attachment documents related to the current one are
				// considered.
				TaxDocumentQueryParam parameter = new TaxDocumentQueryParam { RelatedForDocument = _document, IsWaiting = false, IsAttachment = false };

				var entities = documentRepository.Query(parameter).ToArray();
				// LastOrDefault(...) != null is true whenever any incoming document of that
				// content type exists; the same holds for the processed-notice check below.
				bool isExsitsSignature = entities.LastOrDefault(t => t.Direction == Direction.Incoming && t.ContentType == DocumentContentType.DocNalNalogPlatOsuUvedSign) != null;
				bool isExsitsProcessed = entities.LastOrDefault(t => t.Direction == Direction.Incoming && t.ContentType == DocumentContentType.DocNalNalogPlatOsuUvedPropis) != null;

				// True when at least one incoming notice exists and, walking from the end of the
				// array back to the last such notice, an outgoing requirement response is found.
				// For example, [notice, response] reversed is [response, notice]: TakeWhile yields
				// the response, so the result is true. For [response, notice], reversed, the
				// notice comes first, TakeWhile yields nothing, and the result is false.
				bool userCanProcessed = entities.Any(t => (t.Direction == Direction.Incoming && (t.ContentType == DocumentContentType.DocNalNalogPlatOsuUvedPropis || t.ContentType == DocumentContentType.DocNalNalogPlatOsuUvedSign)))
					&& entities
						.Reverse()
						.TakeWhile(t => !(t.Direction == Direction.Incoming && (t.ContentType == DocumentContentType.DocNalNalogPlatOsuUvedPropis || t.ContentType == DocumentContentType.DocNalNalogPlatOsuUvedSign)))
						.FirstOrDefault(t => t.Direction == Direction.Outgoing && t.ContentType == DocumentContentType.DocRequirementResponse).IsNotNull();

				// Processing is allowed only for a non-archived company, and only when there is
				// either no notice of either kind, or a notice followed by a response. With no
				// related documents at all, both flags are false and processing is allowed.
				_canUserProcess = _connection != null && !_connection.Company.IsArchive && ((isExsitsSignature.Not() && isExsitsProcessed.Not()) || (isExsitsSignature && userCanProcessed) || (isExsitsProcessed && userCanProcessed));

				// The inventory can be created only for a real document that has an incoming
				// signature notice.
				CanShowInventory = _document.IsDocument && isExsitsSignature;

				SetRequirementAttachmentsView();
			}
		}

		/// <summary>
		/// The flags and callback are passed through to Save unchanged.
		/// </summary>
		private void ValidateAndSaveForm(bool sendAfterSave, bool closeAfterAction = true, Action saveCallBack = null)
		{
			// A renderer without IFormValidation is saved without any check.
			if (_formRenderer is IFormValidation)
			{
				var formValidation = (IFormValidation)_formRenderer;

				var errors = formValidation.ValidateForm();

				// Any of the three error counts being non-zero blocks the save. Highlighting is
				// switched on through the dispatcher so the bound UI property changes on the UI
				// thread.
				if (errors.ErrorsCount > 0 || errors.BindErrorsCount > 0 || errors.BindOffErrorsCount > 0)
				{
					_dispatcherService.ExecuteInUIThread(() => IsHighlightErrors = true);
				}
				else
				{
					Save(sendAfterSave, closeAfterAction, saveCallBack);
				}
			}
			else
			{
				Save(sendAfterSave, closeAfterAction, saveCallBack);
			}
		}
	}

	#endregion
}
