/*
 * Builds the shared flow for registry document correctors. Unless the setting
 * "pribevio:DisableRegistriesRename" is true, Correct finds the document's connection and counts
 * that connection's exchanges dated from today in six listed statuses. It turns that count into a
 * one-based daily sequence number. The number goes first to GetNewFileName, whose result becomes
 * the document's file name, and then to CorrectContentFile. Both of those are supplied by
 * version-specific subclasses.
 */
using System;

using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.DAL.Enums;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    abstract class BaseRegistryInfoDocumentCorrector : IDocumentCorrector
    {
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioSettingsService _settings;

        public BaseRegistryInfoDocumentCorrector(IPribevioDalFacade dalFacade, IPribevioSettingsService settings)
        {
            _dalFacade = dalFacade;
            _settings = settings;
        }

        public void Correct(LANBEREL.Pribevio.DAL.Entities.IDocument document)
        {
            // The setting is read on every call, so renaming can be switched on or off without
            // creating a new corrector.
            if (!_settings.GetSetting<bool>("pribevio:DisableRegistriesRename"))
            {
                // FirstOrDefault gives null when no connection matches, and the next statement
                // reads its Identifier, so the document's related connection must exist.
                var connection = _dalFacade.Repositories.ConnectionRepository.Query(new DAL.PribevioConnectionQueryParam() { Identifier = document.RelatedConnectionIdentifier.ToString() }).FirstOrDefault();
                // Only exchanges of this connection that start after today's midnight and are in
                // one of these six statuses are counted. Exchanges in any other status do not move
                // the sequence.
                var exchangeParams = new DAL.PribevioExchangeQueryParam()
                {
                    RelatedConnections = new[] { connection.Identifier.ToString() }.ToList(),
                    Statuses = new DocumentExchangeStatus[] { DocumentExchangeStatus.Accepted,
                                DocumentExchangeStatus.WaitForAck, DocumentExchangeStatus.WaitForResponse,
                                DocumentExchangeStatus.Sent, DocumentExchangeStatus.ReceiveResolution,
                                DocumentExchangeStatus.ReadyForSent }.ToList(),
                    StartAfterDate = DateTime.Today
                };
                var quantity = _dalFacade.Repositories.ExchangeRepository.QueryCount(exchangeParams);
                // The sequence number is the count plus one: 0 matching exchanges give 1, and 3
                // give 4.
                long count = 1;
                if (quantity > 0)
                {
                    count = quantity + 1;

                }
                // The file is renamed before the content is corrected, and both steps get the same
                // count.
                document.FileName = GetNewFileName(document.FileName, count);
                CorrectContentFile(document, count);
            }
        }

        /// <summary>
        /// Получение нового имени файла
        /// </summary>
        /// <param name="fileName">Исходное имя файла</param>
        /// <param name="count">Порядковый номер за текущий день</param>
        /// <returns>Новое имя файла</returns>
        public abstract string GetNewFileName(string fileName, long count);


        /// <summary>
        /// Корректировка асодержимого файла
        /// </summary>
        /// <param name="document">Документ реестра</param>
        /// <param name="count">Порядковый номер за текущий день</param>
        public abstract void CorrectContentFile(LANBEREL.Pribevio.DAL.Entities.IDocument document, long count);


    }


}
