/*
 * Creates outgoing document exchanges for a connection. The factory captures the repositories and
 * the exchange configuration and hands out a fresh OutgoingExchangeBuilder per call. The caller
 * may set Subject, ResponceTo and AdditionalInfo on it before CreateExchange. That call builds the
 * exchange and its first transaction, creates one document per file and copies each file's content
 * into the document.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange
{
    /// <summary>
    /// Gives a builder of outgoing exchanges for a connection, exchange type and package version.
    /// </summary>
    public class ExchangeBuilderFactory : IExchangeBuilderFactory
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IExchangeConfiguration _configuration;

        public ExchangeBuilderFactory(IPfrDalFacade dalFacade, IExchangeConfiguration configuration)
        {
            _dalFacade = dalFacade;
            _configuration = configuration;
        }

        public IDocumentExchangeBuilder GetBuilder(IConnection con, ExchangeType documentFlowType, PackageVersion version)
        {
            // Every call returns a new builder, so settings made on one builder never reach
            // another.
            return new OutgoingExchangeBuilder(_dalFacade, _configuration, con, documentFlowType, version);
        }

        /// <summary>
        /// Builds a new outgoing exchange with its first transaction holding the given files.
        /// </summary>
        private class OutgoingExchangeBuilder : IDocumentExchangeBuilder
        {
            private readonly IPfrDalFacade _dalFacade;
            private readonly IExchangeConfiguration _configuration;
            private readonly IConnection _connection;
            private readonly ExchangeType _type;
            private readonly PackageVersion _version;
            private SignerRole? _signerRole;

            public OutgoingExchangeBuilder(IPfrDalFacade dalFacade, IExchangeConfiguration configuration, IConnection connection, ExchangeType type, PackageVersion version)
            {
                _dalFacade = dalFacade;
                _configuration = configuration;
                _connection = connection;
                _type = type;
                _version = version;
                // Starts empty; a caller may replace it with null, which CreateExchange tolerates.
                AdditionalInfo = new Dictionary<AdditionalDocFlowParams, object>();
            }

            public string ResponceTo { get; set; }

            public string Subject { get; set; }

            public Dictionary<AdditionalDocFlowParams, object> AdditionalInfo { get; set; }

            public void SetSpecSignerRole(SignerRole signerRole)
            {
                _signerRole = signerRole;
            }

            public IDocumentExchange CreateExchange(IDocumentInfo file)
            {
                // A single file is wrapped in a one-element array and takes the same path as many
                // files.
                return CreateExchange(new[] { file });
            }

            public IDocumentExchange CreateExchange(IDocumentInfo[] files)
            {
                var exchange = _dalFacade.Repositories.ExchangeRepository.CreateNew()
                    .ForConnection(_connection)
                    .SetType(_type)
                    .Done();
                // Each call gets a new GUID, so two calls on the same builder give two separate
                // exchanges.
                exchange.ExchangeID = Guid.NewGuid().ToString();
                exchange.Direction = Direction.Outgoing;
                exchange.PackageVersion = _version;
                // The exchange and its transaction are dated in UTC.
                exchange.CreateDate = DateTime.UtcNow;
                exchange.ResponseTo = ResponceTo;

                object letterKind;
                // The letter category is set only when the key is present. Its value must be a
                // PFRLetterKind, or the cast throws.
                if (AdditionalInfo != null && AdditionalInfo.TryGetValue(AdditionalDocFlowParams.PFRLetterKind, out letterKind))
                {
                    exchange.SetLetterCategory((PFRLetterKind)letterKind);
                }

                // The type is set on the exchange before this line, because the configuration
                // picks the first transaction type from the exchange.
                var transaction = exchange.AddTransaction(_configuration.FirstTransactionType(exchange));
                transaction.CreateDate = DateTime.UtcNow;
                transaction.PackageVersion = _version;
                transaction.Subject = Subject;

                foreach (var file in files)
                {
                    var document = file.CreateDocument(_dalFacade, transaction, _connection);
                    // A letter's body, its attachments and a request go into the package as the
                    // types of their kind.
                    document.ExchangeDocType = document.DocumentType == PFRDocumentType.OPFR_MAIL_BODY ? DocumentType.Letter
                        : document.DocumentType == PFRDocumentType.OPFR_MAIL_ATTACHMENT ? DocumentType.LetterAttachment
                        : document.DocumentType == PFRDocumentType.Request ? DocumentType.Request
                        : document.ExchangeDocType;
                    // Without content, the document keeps whatever CreateDocument gave it.
                    // Otherwise the old content is cleared and the source is rewound so it is
                    // copied whole. The source is rewound again for the caller, and the document's
                    // stream is left at its start.
                    if (file.DocumentContent != null)
                    {
                        document.ClearContent();
                        file.DocumentContent.Position = 0;
                        file.DocumentContent.StreamCopyTo(document.Content);
                        file.DocumentContent.Position = 0;
                        document.Content.Position = 0;
                    }
                }
                return exchange;
            }
        }
    }
}
