/*
 * Chooses which exchange creator builds the exchange for a document, based only on the document's
 * type. A fixed set of types, each with its "Other" variant, goes to SedoExchangesCreator, which
 * receives the DAL facade and the Windows identity service. Every other type goes to
 * StandartExchangesCreator, which also receives the validation controller. A new creator is built
 * on every call, so the factory keeps nothing between documents apart from the three injected
 * services.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Services;

namespace LANBEREL.Pribevio.LogicLayer.DocumentExchanges
{
    /// <summary>
    /// Фабрика создания обмена документа.
    /// </summary>
    public class DocumentExchangesFactory : IDocumentExchangesFactory
    {
        /// <summary>
        /// These services are only handed on to the creators, and the validation controller is used
        /// only on the standard path.
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IValidationControler _validationControler;
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// ctor.
        /// </summary>
        public DocumentExchangesFactory(IPribevioDalFacade dalFacade, IValidationControler validationControler, IWindowsIdentifyService windowsIdentifyService)
        {
            _dalFacade = dalFacade;
            _validationControler = validationControler;
            _windowsIdentifyService = windowsIdentifyService;
        }

        /// <summary>
        /// Создать обмен с ФСС для документа.
        /// </summary>
        public IDocumentExchange CreateForDocument(IDocument document)
        {
            // Any type in this list takes the Sedo path. A new DocumentType that should be handled
            // the same way must be added here, or it will silently fall through to the standard
            // creator below.
            if (document.Type == DocumentType.Statement ||
                document.Type == DocumentType.StateRegistrationAccounting ||
                document.Type == DocumentType.StateRegistrationReestr ||
                document.Type == DocumentType.UncompletedDocuments ||
                document.Type == DocumentType.OtherAccounting ||
                document.Type == DocumentType.OtherReestr ||
                document.Type == DocumentType.OtherStateRegistrationAccounting ||
                document.Type == DocumentType.OtherStateRegistrationReestr ||
                document.Type == DocumentType.OtherUncompletedDocuments ||
                document.Type == DocumentType.AccidentIndex ||
                document.Type == DocumentType.OtherAccidentIndex ||
                document.Type == DocumentType.ElnRequest ||
                document.Type == DocumentType.OtherElnRequest ||
                document.Type == DocumentType.Eln090 ||
                document.Type == DocumentType.OtherEln090
                )
                return new SedoExchangesCreator(_dalFacade, _windowsIdentifyService).CreateForDocument(document);

            // This is the default for every type not listed above.
            return new StandartExchangesCreator(_dalFacade, _validationControler, _windowsIdentifyService).CreateForDocument(document);
        }
    }

}
