/*
 * Turns a newly created document exchange into one outgoing top-level message. The exchange must
 * be in the Created status. The code builds a package, works out sender and recipient names and
 * the recipient email, and saves the message as ready to send. It then links the first
 * transaction's documents to the message and moves the exchange to Started.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Edo;


namespace LANBEREL.Edo.LogicLayer.Exchange
{
    class CreateMessageActivity : Activity
    {
      
        private readonly IDocumentExchange _docEchange;
        private readonly IPackagingService _packageBuildService;
        private readonly IEdoDalFacade _dalFacade;
        /// <summary>
        /// When true, the recipient is treated as an inner contractor and its email is fetched from
        /// the server by abonent code.
        /// </summary>
        private readonly bool _isInner;
        private readonly ICounterAgentWcfService _contractorsService;

        public CreateMessageActivity(IDocumentExchange docEx, IPackagingService packager, IEdoDalFacade dalFacade, ICounterAgentWcfService contractorsService, bool isInner)
        {
            _docEchange = docEx;
            _packageBuildService = packager;
            _dalFacade = dalFacade;
            _contractorsService = contractorsService;
            _isInner = isInner;
        }

        protected override void InnerRun(IProgressReport progress)
        {

            // Exchanges not in Created are skipped, so running the activity again after Started
            // does nothing.
            if (_docEchange.Status==DocumentExchangeStatus.Created)
			{
				var builder = _packageBuildService.GetPackager(_docEchange);
				if (builder.IsNull())
					throw new Exception(Text.PackageBuilderNotFound);

				// The package is disposed when this block ends, so PackageToMessage must use it
				// inside the block.
				using (var package=builder.BuildPackage(_docEchange))
				{
                    progress.ReportProgress(Text.CreateMessageActivity_PackageCreated);

					var connection = _docEchange.AssociatedConnection;

					var contractingParty = _docEchange.TargetContractingParty;

                    var FromCompanyName = "";
                    // People who are not organizations are named as "First Middle Last", joined by
                    // single spaces. Organizations use their full name.
                    if (connection.Company.TaxpayerType != LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization)
                    {
                        FromCompanyName = connection.Company.FirstName + " " + connection.Company.MiddleName + " " + connection.Company.LastName;
                    }
                    else
                    {
                        FromCompanyName = connection.Company.CompanyFullName;
                    }
			
                    var ToCompanyName = "";
                    // The recipient name follows the same rule, chosen by the party's law type.
                    if (contractingParty.LegalInfo.PartyLawType == LawType.Individual)
                    {
                        ToCompanyName = contractingParty.LegalInfo.FirstName + " " + contractingParty.LegalInfo.MiddleName + " " + contractingParty.LegalInfo.LastName;
                    }
                    else
                    {
                        ToCompanyName = contractingParty.LegalInfo.OrganizationName;
                    }
                   
                    string toEmailAddress;

                    // For an inner contractor the abonent identifier is a code looked up on the
                    // server. Otherwise the identifier is used directly as the email address.
                    if (_isInner)
                    {
                        var contractorSettings = _contractorsService.GetSettingsFromServerByCode(contractingParty.AbonentIdentifier);

                        if (contractorSettings == null)
                            throw new Exception(string.Format("Абонент с кодом {0} не найден на сервере", contractingParty.AbonentIdentifier));

                        toEmailAddress = contractorSettings.Email;
                    }
                    else
                    {
                        toEmailAddress = contractingParty.AbonentIdentifier;
                    }

					// The message is outgoing: the sender is the connection's company name and
					// email, the recipient is the name and address found above, and the timestamp
					// is UTC.
					IMessage message = _dalFacade.Repositories.MessageRepository.CreateNew()
                      .Configure(connection,MessageDirection.Out, string.Empty, FromCompanyName, connection.Email,ToCompanyName,  toEmailAddress, DateTime.UtcNow,string.Empty)
						.IsTopMessage()
						.Done();
					message.SendingStatus = MessageSendingStatus.SendReady;
                    _packageBuildService.PackageToMessage(package, message); 
                    _dalFacade.Repositories.MessageRepository.Save(message);//создание главного сообщения
					
					progress.ReportProgress(Text.CreateMessageActivity_MessageCreated);
					// Only documents in the exchange's first transaction get the message
					// identifier.
					foreach (var document in _docEchange.FirstTransaction.With(t => t.RelatedDocuments))
					{
						document.RelatedMessageIdentifier = message.Identifier;
					}
  				}
				// Reached only if nothing above threw, so a failure leaves the exchange in
				// Created.
				_docEchange.Status = DocumentExchangeStatus.Started;
			}
        }
    }
}
