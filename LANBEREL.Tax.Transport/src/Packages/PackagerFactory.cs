/*
 * Chooses which Packager subclass handles a document by checking its flags, and for some documents
 * its form info from the form schemas facade. Tax documents are split into bank notes, provision
 * documents, information messages and all other tax documents. Provision documents whose form
 * supports PDF/A may go to the PDF/A packager, depending on the content type the user chooses.
 * Non-tax documents are split into XML queries, information requests and statements. The public
 * predicates are used by this choice and can also be called on their own. Injected services are
 * passed on to the packagers that need them.
 */
#region using

using System.Diagnostics.CodeAnalysis;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Properties;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

using Resources = LANBEREL.Tax.Transport.Properties.Resources;

#endregion

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Класс упаковщик для различных документов.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    internal sealed class PackagerFactory
    {
        /// <summary>
        /// Most packagers receive only the DAL facade and settings. The search service goes only to
        /// XmlQueryPackager, and the PDF/A and crypto services only to PdfAPackager. The form
        /// schemas facade goes to PdfAPackager and is also used by the predicates below.
        /// </summary>
        private ITaxDalFacade _dalFacade;

        private ITaxSettingsService _settings;

        private readonly IFormSchemasFacade _formSchemasFacade;

        private readonly IPdfAService _pdfAService;

        private readonly ICryptoService _cryptoService;

        private readonly IChooseExchangePackageContentType _chooseExchangePackageContent;

        private ISearchParamEngineService _searchService;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public PackagerFactory(ITaxDalFacade dalFacade, ITaxSettingsService settings,
            ISearchParamEngineService searchService,
            IFormSchemasFacade formSchemasFacade, IPdfAService pdfAService, ICryptoService cryptoService,
            IChooseExchangePackageContentType chooseExchangePackageContent)
        {
            _dalFacade = dalFacade;

            _settings = settings;

            _searchService = searchService;

            _formSchemasFacade = formSchemasFacade;

            _pdfAService = pdfAService;

            _cryptoService = cryptoService;

            _chooseExchangePackageContent = chooseExchangePackageContent;
        }

        #region Создать упаковщик

        /// <summary>
        /// Создать упаковщик для различных документов.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <returns>Упаковщик.</returns>
        /// <exception cref="Tax.Transport.TaxTransportException"></exception>
        public Packager CreatePackager(IDocument document)
        {
            document.NotNull("document");

            Packager result;

            // The order of checks matters: the bank note test comes first, so a bank note that
            // also meets the provision test still gets BankToGrniNotePackager.
            if (document.IsTax)
            {
                // Банку услуги ГНИ
                if (document.IsBankToGniNote)
                {
                    result = new BankToGrniNotePackager(_dalFacade, _settings);
                }
                else if (IsDocumentSendInProvisionOfCertainDocuments(document)) // декларации, книги продаж/покупок, счета-фактуры, 
                {
                    if (IsPdfADocuments(document))
                    {
                        // The content type is chosen anew on each call, and only for provision
                        // documents whose form is marked as PDF/A.
                        ExchangeContentTypeEnum ec = _chooseExchangePackageContent.ChooseContentType();
                        if (ec == ExchangeContentTypeEnum.PdfA)
                        {
                            // The PDF/A packager is returned directly, skipping the inventory and
                            // standard provision choices.
                            return new PdfAPackager(_dalFacade, _settings, _pdfAService, _formSchemasFacade,
                                _cryptoService);
                        }
                        else if (ec == ExchangeContentTypeEnum.Uncnown)
                        {
                            // An unknown content type raises a transport exception under the
                            // packager context, and null is returned.
                            TaxTransportException.RaiseException(Properties.Resources.Context_FindPackager,
                                "Необходимо указать тип содержимого пакета", null);
                            return null;
                        }
                    }

                    // Any other chosen content type falls through to the regular provision
                    // packagers, where an inventory of documents takes precedence over the
                    // standard packager.
                    if (document.IsInventoryOfDocs)
                    {
                        result = new InventoryProvCertDocPackager(_dalFacade, _settings);
                    }
                    else
                    {
                        result = new StandartProvCertDocPackager(_dalFacade, _settings);
                    }
                }
                else if (document.IsInfSoob) // информационное сообщение
                {
                    result = new InfSoobPackager(_dalFacade, _settings);
                }
                else // остальные документы
                {
                    result = new TaxPackager(_dalFacade, _settings);
                }
            }
            else if (document.IsXmlQuery) // Запросы на документы
            {
                result = new XmlQueryPackager(_dalFacade, _settings, _searchService);
            }
            else if (document.IsInfoRequest)
            {
                result = new LetterPackager(_dalFacade, _settings);
            }
            else if (document.IsStatement) // Выписки
            {
                result = new StatementPackager(_dalFacade, _settings);
            }
            else
            {
                // A document that matches no branch raises an error that includes its content
                // type, and the result is null.
                TaxTransportException.RaiseException(Properties.Resources.Context_FindPackager,
                    string.Format(Properties.Resources.ErrNoPackagerForDocument, document.ContentType), null);
                result = null;
            }

            return result;
        }

        #endregion

        #region Определение типов пакетов

        /// <summary>
        /// Является ли вид декларации, которая может подлежать выгрузке в формате PDF/A Докуентом.
        /// </summary>
        /// <param name="document">Документ-декларация.</param>
        /// <returns>Является ли пакетом документов выгружаемых в формате PDF/A</returns>
        public bool IsPdfADocuments(IDocument document)
        {
            // Without a Knd there is no form to look up, so the answer is false without querying
            // the schemas.
            if (string.IsNullOrEmpty(document.Knd))
            {
                return false;
            }

            var formInfo = _formSchemasFacade.GetFormInfo(document.Knd,
                document.Version);

            // True only for tax documents whose form info was found and is marked as PDF/A.
            return document.IsTax ? formInfo != null && formInfo.IsPdfA : false;
        }

        /// <summary>
        /// Является ли вид декларации, подлежащей выгрузке с приложением докуентом с реестром, описыватющим представление
        /// документов на бумажном носителе, документом, подлежащим упаковке государственными органами и главами местной администрации
        /// с включением в состав сведений, адресованных работникам налоговых органов;
        /// </summary>
        /// <param name="document">Документ-декларация.</param>
        /// <returns>Является ли пакетом документов выгружаемых с приложением реестра.</returns>
        public bool IsDocumentSendInProvisionOfCertainDocuments(IDocument document)
        {
            // An inventory of documents counts as provision even without a Knd, so it always
            // reaches the provision branch of CreatePackager.
            if (document.IsInventoryOfDocs)
                return true;

            if (string.IsNullOrEmpty(document.Knd))
            {
                return false;
            }

            var formInfo = _formSchemasFacade.GetFormInfo(document.Knd,
                document.Version);

            // True only for tax documents whose form info was found and is marked as provision.
            return document.IsTax ? formInfo != null && formInfo.IsProvision : false;
        }

        /// <summary>
        /// Является ли декларация документом обмена декларациями.
        /// </summary>
        /// <param name="document">Документ-декларация.</param>
        /// <returns>Является ли пакетом документов выгружаемых без приложением реестра.</returns>
        public bool IsDocumentSendInDeclarationExchange(IDocument document)
        {
            // This is the same condition under which CreatePackager reaches its final tax branch
            // and picks TaxPackager.
            return document.IsTax && !IsDocumentSendInProvisionOfCertainDocuments(document) &&
                   !document.IsBankToGniNote && !document.IsInfSoob;
        }
        #endregion
    }
}
