/*
 * Turns an incoming document into a document exchange that is ready for signing. It reloads the
 * document together with its connection, finds the connection record by identifier and validates
 * the document content. Any validation error stops the process with an exception. Otherwise it
 * creates the exchange, sets its ID, year and quarter, and adds one outgoing main transaction in
 * Created status that holds the document, which is the shape CryptAndSignService expects.
 */
using System;
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Exceptions;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Services;

namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    public class StandartExchangesCreator : IDocumentExchangesCreator
    {
        public StandartExchangesCreator(IPribevioDalFacade dalFacade, IValidationControler validationControler, IWindowsIdentifyService windowsIdentifyService)
        {
            _dalFacade = dalFacade;
            _validationControler = validationControler;
            _windowsIdentifyService = windowsIdentifyService;
        }

        #region IDocumentExchangesCreator Members

        public IDocumentExchange CreateForDocument(IDocument document)
        {
            // Reloading with the connection include gives the document used below its related
            // connection data.
            document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);

            var connection =
                _dalFacade.Repositories.ConnectionRepository.Query(
                    new PribevioConnectionQueryParam
                        {Identifier = document.RelatedConnectionIdentifier.ToString()}).FirstOrDefault();

            // The validator reads the content stream, so the position is saved and restored to
            // leave the stream where the caller had it.
            long posBefor = document.Content.Position;

            var resultValidate = _validationControler.Validate(document.Content, false, document.FileName);
            // The document is marked as viewed before the error check, so it stays viewed even
            // when validation throws.
            document.Viewed = true; // помечаем как просмотренный
            document.Content.Position = posBefor;

      
            
            if (resultValidate.ListErrors.Count > 0)
            {
                throw new DocumentValidationException(Text.ErrorDocumentValidation,
                                                      resultValidate.ListErrors);
            }

            var documentExchange = _dalFacade.Repositories.ExchangeRepository.CreateNew()
                .CreationDate(DateTime.Now)
                .ForConnection(connection).Done();
            documentExchange.Status = DocumentExchangeStatus.ReadyForCryptAndSign;
            // The exchange's own identifier, as a string, becomes ExchangeID, which
            // ExchangeMimeService later uses as the MIME message ID.
            documentExchange.ExchangeID = documentExchange.Identifier.ToString();

            // Year and quarter are set only when validation returned them, and both are parsed
            // strictly: "2024" gives 2024 and "2" gives the period with value 2, while non-numeric
            // text throws a FormatException.
            if (!resultValidate.Year.IsNullEmpty()) documentExchange.Year = int.Parse(resultValidate.Year);
            if (!resultValidate.Quart.IsNullEmpty()) documentExchange.Quart = (PribevioReportingPeriodType)byte.Parse(resultValidate.Quart);

            // Direction Out, status Created and type Main match the filter in
            // CryptAndSignService.GetTransaction, which requires exactly one such transaction.
            var tran = documentExchange.AddTransaction(TransactionType.Main);
            tran.Direction = TransactionDirection.Out;
            tran.Status = TransactionStatus.Created;
            tran.AddDocument(document);
            return documentExchange;
        }

        #endregion

        #region Задание контекста

        /// <summary>
        /// Свойство контекста
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;

        /// <summary>
        /// Свойство контекста
        /// </summary>
        private readonly IValidationControler _validationControler;

        /// <summary>
        /// Свойство контекста
        /// </summary>
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        #endregion
    }
}
