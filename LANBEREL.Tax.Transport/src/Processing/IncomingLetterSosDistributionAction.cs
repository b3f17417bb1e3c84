/*
 * Handles an incoming SOS distribution invitation letter and decides which connection it belongs
 * to. For a representative company with a message that has no top message, it reads the package's
 * main document, unzipping it if flagged. It takes INN and KPP from the content through
 * _searchService, or from the file name if the content has no INN. It then looks for an available,
 * non-archive connection represented by the current company with those details. A match replaces
 * the current connection and is attached to the message. Otherwise the current company itself must
 * match, or an exception is thrown. HandleDocument then runs once, and CreateConfirm builds the
 * note with AcceptNoteHelper.
 */
using System;
using System.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Processing
{
    /// <summary>
    /// Действие выполняющее обработку входящего сообщения - приглашения СОС на рассылку
    /// </summary>
    internal sealed class IncomingLetterSosDistributionAction : AbstractIncomingDocumentAction
    {
        public IncomingLetterSosDistributionAction()
        {
        }

        /// <summary>
        /// Перекрытое действие
        /// </summary>
        protected override void InnerExecute(ActionContext cntx)
        {
            var connection = cntx.Environment.GetData<IConnection>(EnvironmentKeys.ConnectionEntity);

            var db = cntx.Environment.GetData<ITaxDalFacade>(EnvironmentKeys.DalFacade);
            var message = cntx.Environment.GetData<IMessage>(EnvironmentKeys.CurrentMessage);
            var signatureChecker = cntx.Environment.GetData<ISignatureChecker>(EnvironmentKeys.SignatureChecker);
            var varResources = cntx.Environment.GetData<IVariableResources>(EnvironmentKeys.VariableResources);
            var settings = cntx.Environment.GetData<ITaxSettingsService>(EnvironmentKeys.ApplicationSettings);
            var statisticRepository = cntx.Environment.GetData<ITaxReportingStatisticRepository>(EnvironmentKeys.ReportingStatistic);
            var transportFacade = cntx.Environment.GetData<ITransportLayerFacade>(EnvironmentKeys.TransportFacade);
            var procurationService = cntx.Environment.GetData<IProcurationService>(EnvironmentKeys.ProcurationService);
            // The transaction rule's main document type selects the declaration below; Single
            // throws if the package holds zero or more than one document of that type.
            var mainDoc = cntx.Environment.TransactionRule.MainDocument;
            if (connection.Company.RepresentativeMode == RepresentativeModeEnum.Representative && message.TopMessage.IsNull())
            {
                var declarationInfo = cntx.InputBuilder.PackageXml.Documents.Single(d => d.DocumentType == mainDoc);

                // The package file is looked up by the name declared in the package description.
                var zipOrUnzipFile = cntx.InputBuilder.Package[declarationInfo.File.Name];

                if (declarationInfo.IsZipped)
                {
                    // The unpacked file replaces the zipped one, so the search service reads plain
                    // content.
                    zipOrUnzipFile = zipOrUnzipFile.Unzip(); // если распаковать
                }

                // файл новой декларации
                using (var file = zipOrUnzipFile.ContentAsStream)
                {
                    // Both values come from the same stream; the as-cast yields null if a
                    // parameter is missing or is not a string.
                    var endTaxInn = _searchService.GetParamValue(file, TaxParamNames.Inn) as string;
                    var endTaxKpp = _searchService.GetParamValue(file, TaxParamNames.Kpp) as string;

                    // The file-name fallback runs only when INN is missing, and it also overwrites
                    // KPP, which may become null.
                    if (string.IsNullOrEmpty(endTaxInn))
                    {
                        // нет по анкете...попробуем по имени файла поискать...
                        var tmp = Util.CreateTaxName(declarationInfo.OriginalFileName);
                        if (tmp != null)
                        {
                            endTaxInn = tmp.Inn;
                            endTaxKpp = tmp.Kpp; // может быть КПП нет, внизу разберемся
                        }
                    }

                    // If there is still no INN, the recipient cannot be identified and processing
                    // stops.
                    if (string.IsNullOrEmpty(endTaxInn))
                    {
                        throw new Exception("Не удалось получить реквизиты конечной компании");
                    }

                    // ищем компанию представляемую на которую пришел документ, так как может быть несколько таких компаний
                    var newConnection = db.Repositories.ConnectionRepository
                        .Query(new ConnectionQueryParam
                        {
                            Inn = endTaxInn,
                            Kpp = endTaxKpp.EmptyIfNull(),
                            IsAvailable = true,
                            ForArchiveCompany = false, RepresentativeCompanyIdentifier = connection.Company.Identifier.ToString()}) // представляемая
                        .FirstOrDefault();
                    // The query returns the first match only, with a null KPP sent as an empty
                    // string.
                    if (newConnection.IsNotNull())
                    {
                        // тогда заменим поля, так как у сообщения нет target tax code
                        connection = newConnection;
                        // Setting RelatedConnection ties the message to the represented company,
                        // so later handling uses it and not the representative.
                        message.RelatedConnection = connection;
                    }
                    else if (endTaxInn != connection.Company.InnString || (!endTaxKpp.IsNullEmpty() && !connection.Routes.Any(r => r.KppString == endTaxKpp)))
                    {
                        // This is reached when no represented company matches and the details do
                        // not belong to the current company. That happens when the INN differs
                        // from its InnString, or when a KPP is given but none of its routes has
                        // that KppString. For example, the right INN with a KPP on no route ends
                        // here.
                        throw new Exception(string.Format(Text.RepresentNotFound, endTaxInn, endTaxKpp));
                    }
                }

            }
            // Runs in every mode with the original or the replaced connection.
            HandleDocument(cntx, connection, db, message, signatureChecker, varResources, settings, statisticRepository, transportFacade, procurationService);

        }

        /// <summary>
        /// Создание квитанции о приеме
        /// </summary>
        protected override void CreateConfirm(ActionContext cntx, IConnection connection, ITaxDalFacade db, IVariableResources varResources, ITaxSettingsService settings, ITransportLayerFacade transportFacade, IDocument document, IProcurationService procurationService)
        {
            // The confirmation uses the general AcceptNoteHelper, built from the resolved
            // connection and the processed document.
            var instance = new AcceptNoteHelper(db, connection, document, cntx, document ,varResources, settings, transportFacade, procurationService);

            instance.Create();
        }
    }
}
