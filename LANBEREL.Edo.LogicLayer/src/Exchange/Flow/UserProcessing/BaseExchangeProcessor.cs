/*
 * Shared base for exchange processors. It keeps the data-access facade, the serialization service
 * and the document-transform factory that derived processors pass in. It exposes a halt flag that
 * those processors set. It also offers a helper that renames a document through the transform
 * factory.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    internal abstract class BaseExchangeProcessor : IExchangeUserProcessor
    {
        protected IEdoDalFacade _dalFacade;
        protected ISerializationService _serializationService;
        protected IDocumentTransformFactory _docTransformFactory;
        /// <summary>
        /// Derived processors set this to true when they stop early, and callers read it through
        /// IsHalted.
        /// </summary>
        protected bool _isHalted;

        protected BaseExchangeProcessor(IEdoDalFacade dalFacade,
            ISerializationService serializationService,
            IDocumentTransformFactory docTransformFactory)
        {
            _dalFacade = dalFacade;
            _serializationService = serializationService;
            _docTransformFactory = docTransformFactory;
        }


        public abstract void Run(IDocumentExchange docEx);
        public bool IsHalted
        {
            get { return _isHalted; }
        }

        /// <summary>
        /// The naming parameters are the target party's abonent identifier as recipient, the
        /// connection's as sender, the current UTC time and a fresh Guid, so two calls for the same
        /// document never get identical parameters.
        /// </summary>
        protected virtual IDocument TransformDocumentName(IConnection conn, IContractingParty party, IDocument doc)
        {
           
            var docBuilder = new Dictionary<FormNameCreateParams, object>
                             {
                                 {FormNameCreateParams.RecipientParty, party.AbonentIdentifier},
                                 {FormNameCreateParams.SenderParty, conn.AbonentIdentifier},
                                 {FormNameCreateParams.Date, System.DateTime.UtcNow},
                                 {FormNameCreateParams.Guid, System.Guid.NewGuid()}
                             };
            var transform = _docTransformFactory
                            .ForDocument(doc)
                            .UpdateName(docBuilder)
                            .GetResult();

            // If the factory produces no transform for this document, the document is returned
            // unchanged.
            if (transform == null) return doc;

            return transform.Transform(doc);
        } 
    }
}
