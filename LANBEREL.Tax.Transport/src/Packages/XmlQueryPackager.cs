/*
 * Builds an outgoing exchange package for a query document and registers the incoming documents
 * expected in reply. InnerBuildPackage first reads an ion identifier from the document content
 * through the search service. It then fills the package builder with the ion description, the
 * content file, signatures, procuration and exchange and description parts. Next it saves the
 * package as MIME into a message started for the connection and links that message to the
 * document. Last, it creates and saves placeholder incoming documents, whose content types depend
 * on whether the connection's operator is SOS.
 */
namespace LANBEREL.Tax.Transport.Packages
{
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.DAL.Repositories;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Transport.Builder;
    using LANBEREL.Tax.Transport.Packages.Xml;
    using LANBEREL.Infrastructure.DAL.Enums;
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using LANBEREL.Tax.Repository.Enums;
    using LANBEREL.Tax.Transport.Properties;
    using LANBEREL.Utility.Extensions;

    internal sealed class XmlQueryPackager : Packager
    {
        /// <summary>
        /// Used only to read the IonID parameter out of the document content.
        /// </summary>
        private ISearchParamEngineService _searchService;

        public XmlQueryPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings, ISearchParamEngineService searchService)
            : base(dalFacade, settings)
        {
            _searchService = searchService;
        }
        /// <summary>
        /// Выполняет создание пакета обмена для документа
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="doc"></param>
        /// <param name="bu"></param>
        /// <param name="cryptCerts"></param>
        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, X509Certificate2[] cryptCerts)
        {
            //1. запрос
            //2. получение конкретного документа реализации - должен быть
            // "Уведомление вручении получателю" и "Квитанция о приеме файла" для получателя Запросов

             var NP = _searchService.GetParamValue(doc.Content, TaxParamNames.IonID) as string;
             int ion;
            // RaiseException is called when the IonID value is missing or is not an integer.
            if( !Int32.TryParse(NP,out ion))
                TaxTransportException.RaiseException(Resources.Context_Packaging, Resources.Err_CantPackIonQuery, null);


            // OneWindowTaxCode takes precedence over the document's tax code when set. A
            // non-numeric value makes Int32.Parse throw.
            int drCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : Int32.Parse(conn.OneWindowTaxCode );
            // For names containing "_0000_", the ion description gets 0 in place of the document's
            // department code.
            bool isPeropertyProletter = doc.Name.Contains("_0000_");
            //DataOwner_Code передается из зарегистрированного оператора, поэтому должен быть в формате 4 цифры
            bu.AddIonDescription(ion, isPeropertyProletter ? 0 : doc.TaxDepartmentCode, drCode);
            // Second of the returned pair is the file info that is set up here and later passed to
            // StartMessage.
            var info = bu.AddFile(doc.Content, true, true, cryptCerts).Second;
            info.Setup("запрос", 1, doc.Order693ContentType, doc.Name);
            PackAllSignatures(doc, info, bu);
            PackProcuration(conn, doc, bu, cryptCerts, 3);
            bu.SetupExchange(ExchangeType.Net, 1, "ЗапросНП");
            PackDescription(conn, bu, drCode);

            // The message is started with the thumbprint held in the "tax:GPR3Thumbprint" setting,
            // only after all parts have been added to the builder.
            var message =StartMessage(conn, doc, bu, info, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            bu.Package.SaveAsMimeToMessage(message, DistortPackages, _dalFacade);
            doc.RelatedMessage = message;

            var repo = _dalFacade.Repositories.DocumentRepository;
            //																	35=ТТН для СФЕР
            //СОС – квитовки     TypeOfDocumentContent_Code 16
            //СОС –  TTN SFER    TypeOfDocumentContent_Code 24
            //Участник –ttnsfer  TypeOfDocumentContent_Code 35

            if (SOS.IsSOS(conn.OperatorId))
            {
                // SOS operators wait for a NalogNakladnaya reply; all other operators wait for
                // NalogNakladnayaSfer.
                var ttnsfer = repo.CreateWaitingFakeDocument(doc, DocumentContentType.NalogNakladnaya, Direction.Incoming);
                repo.Save(ttnsfer);
            }
            else
            {
                var ttnsfer = repo.CreateWaitingFakeDocument(doc, DocumentContentType.NalogNakladnayaSfer, Direction.Incoming);
                repo.Save(ttnsfer);
            }


            if (SOS.IsSOS(conn.OperatorId))
            {
                // Only SOS operators also wait for a TtnInoOlOD document.
                var ttnsfer = repo.CreateWaitingFakeDocument(doc, DocumentContentType.TtnInoOlOD, Direction.Incoming);//25
                repo.Save(ttnsfer);
            }
            // Whatever the operator, the query also waits for a delivery notification and a
            // receiver confirmation.
            var letter = repo.CreateWaitingFakeDocument(doc, DocumentContentType.NotificationDelivery, Direction.Incoming); //27=уведомление получателю 
            var ticken = repo.CreateWaitingFakeDocument(doc, DocumentContentType.ConfirmationOfTheReceiver, Direction.Incoming); //16=квитанция

            repo.Save(letter);
            repo.Save(ticken);

        }


     }
}
