/*
 * Creates a new, empty document exchange bound to the connection that a document refers to. The
 * connection is found by the document's RelatedConnectionIdentifier, compared as a string, and the
 * first match is taken. Unlike StandartExchangesCreator, it runs no validation, sets no status,
 * year or quarter, and adds no transaction or document.
 */
using System;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Utility.Services;


namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    public class SedoExchangesCreator : IDocumentExchangesCreator
    {
        public SedoExchangesCreator(IPribevioDalFacade dalFacade, IWindowsIdentifyService windowsIdentifyService)
        {
            _dalFacade = dalFacade;
            _windowsIdentifyService = windowsIdentifyService;
        }

        #region IDocumentExchangesCreator Members

        public IDocumentExchange CreateForDocument(IDocument document)
        {
            var connection =
                _dalFacade.Repositories.ConnectionRepository.Query(
                    new PribevioConnectionQueryParam
                        {Identifier = document.RelatedConnectionIdentifier.ToString()}).FirstOrDefault();
            return _dalFacade.Repositories.ExchangeRepository.CreateNew()
                .CreationDate(DateTime.Now)
                .ForConnection(connection).Done();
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
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        #endregion
    }
}
