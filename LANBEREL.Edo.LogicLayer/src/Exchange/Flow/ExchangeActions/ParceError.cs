/*
 * Builds the main document for an incoming error file: a new document record of type FileError,
 * named "receipts.xml" with an empty title, stamped with the current UTC time and tied to the
 * action's connection, contracting party, message and transaction, then filled with the received
 * bytes. Only document creation is overridden; everything else comes from ParceDocument.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using System.IO;
    using DAL.Builders;
    using DAL.Entities;
    using DAL.Enums;
    using Repository.Enums;
    using Repository.ExchangeFlow.ExchangeActions;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Действие разбора документа-ошибки.
    /// </summary>
    public class ParceError : ParceDocument
    {
        /// <summary>
        /// Создает документ.
        /// </summary>
        /// <param name="mainDocContent">Содержимое документа.</param>
        /// <returns>Основной документ транзакции.</returns>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (new MemoryStream(mainDocContent))
            {
                var resultDocument =
                    this._docRep.CreateNew().Configure(
                        "receipts.xml",
                        "receipts.xml",
                        string.Empty,
                        DateTime.UtcNow,
                        DocumentType.FileError,
                        false).AssociateWithConnection(this._targetConn)
                        .AssociateWithContractingParty(this._targetExchange.TargetContractingParty)
                        .AssociateMessage(this._targetMessage).AssociateWithTransaction(this._targetTransaction)
                        .Done();

                // Clearing before writing means the stored content is exactly mainDocContent and
                // nothing the builder left behind.
                resultDocument.ClearContent();
                resultDocument.Content.WriteData(mainDocContent);

                return resultDocument;
            }
        }
    }
}
