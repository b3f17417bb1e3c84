/*
 * Builds a receipt notice (KVIT) for a document received from another organisation and sets up the
 * outgoing package that carries it. CreateDocument creates a KVIT document linked to this
 * connection, the exchange's counterparty and the given transaction. It then fills the notice XML
 * from the package description, the connection and the counterparty, and serializes it into that
 * document's content. ConfigureOutPackage addresses the package from this connection to the
 * counterparty. Both methods rely on the base action's fields, such as _targetConn and
 * _targetExchange, being set beforehand.
 */
using System;
using System.Linq;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions {
    /// <summary>
    /// Receipt notice for a received document from another organisation, addressed to the
    /// counterparty as Recipient.
    /// </summary>
    public class NotifyReceiveOuterTorgAction : NotifyAbonentAction
    {
        protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName, IDocExTransaction transaction) {
            // The notice names the package's first main document by its original file name,
            // extension kept, unlike the letter notice which strips it.
            var invoice =
                this.Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(
                    this.Context.Environment.TransactionRule.MainDocuments);
            // The three leading string arguments are empty and the creation time is UTC, while
            // ДатаПол and ВремяПол in the notice below use local time.
            var newDoc = _docRep.CreateNew()
                                .Configure(
                                   string.Empty,
                                   string.Empty,
                                   string.Empty,
                                   DateTime.UtcNow,
                                   DocumentType.NoteConfirm,
                                   false)
                                .AssociateWithConnection(_targetConn)
                                .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                .AssociateWithTransaction(transaction)
                                .Done();

            // Product version is read from the action context rather than injected.
            var варРес = this.Context.Environment.GetData<IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());
            // УчастЭДО describes this connection, which confirms receipt, while ОтпрДок describes
            // the counterparty that sent the document, taken from its legal info; the letter
            // notice puts this connection in both blocks. The signer comes from the CEO
            // certificate of this connection's company.
            var izv =
                new Файл
                {
                    ВерсПрог = варРес.ProductVersion.ToString(),
                    ИдФайл = newDoc.Name,
                    Документ = new ФайлДокумент
                    {
                        УчастЭДО = new ФайлДокументУчастЭДО
                        {
                            ИдУчастЭДО = _targetConn.AbonentIdentifier,
                            Item = GetLegalInfoToNote(_targetConn)
                        },
                        СвИзвПолуч = new ФайлДокументСвИзвПолуч
                        {
                            ВремяПол = DateTime.Now.ToString("HH.mm.ss"),
                            ДатаПол = DateTime.Now.ToString("dd.MM.yyyy"),
                            СведПолФайл =
                                new ФайлДокументСвИзвПолучСведПолФайл
                                {
                                    ИмяПостФайла = invoice.OriginalFileName,
                                    ЭЦППолФайл = GetMainDocSignsContent()
                                }
                        },
                        ОтпрДок = new ФайлДокументОтпрДок
                        {
                            ИдУчастЭДО = _targetExchange.TargetContractingParty.AbonentIdentifier,
                            Item = GetLegalInfoToNote(_targetExchange.TargetContractingParty.LegalInfo)
                        },
                        Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
                    }
                };

            // Serialized in Windows-1251; content is cleared first. The stream position is not
            // reset here, unlike the letter notice.
            using (var ms = _serializationService.Serialize<Файл>(izv, Encodings.Windows1251)) {
                newDoc.ClearContent();
                // The serialized bytes are copied into the document content while the stream is
                // still open; the using block disposes the stream afterwards.
                newDoc.Content.WriteData(ms.ReadAllBytes());
            }

            return newDoc;
        }

        /// <summary>
        /// This connection is the sender and the counterparty always gets the Recipient role. The
        /// main document code is KVIT, matching the document that CreateDocument builds.
        /// </summary>
        protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder) {
            var from = _targetConn.AbonentIdentifier;
            var to = _targetExchange.TargetContractingParty.AbonentIdentifier;

            outputBuilder.SetupParticipants(ParticipantRole.Sender, from, ParticipantRole.Recipient, to);
            outputBuilder.SetupMainDocCode((byte)DocumentType.NoteConfirm);
        }
    }
}
