/*
 * Builds receipt notices (Файл) for received package documents and sends them from the connection
 * back to the exchange's contracting party. GetDocsGroups splits the package into single-document
 * groups. CreateDocument creates a NoteConfirm document tied to the connection, party and
 * transaction and fills it with the serialized notice, and ConfigureOutPackage sets the
 * participants and the main document code. The connection, exchange, repositories and XML helpers
 * used here are members inherited from NotifyAbonentAction.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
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

#endregion

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions {
    /// <summary>
    /// Определяет отправку Извещения о получении пакета отпраителю в случае, если получил участник, не присутствующий в обмене
    /// </summary>
	public class NotifyReceiveLetterAction : NotifyAbonentAction {
        /// <summary>
        /// Создать документ планового обмена
        /// </summary>
        /// <param name="mainDocContent">Содержимое основного документа</param>
        /// <param name="mainDocFileName">Имя файла основного документа</param>
        /// <param name="transaction">Транзакция, связанная с документом</param>
        /// <returns>Созданный документ</returns>
        protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName, IDocExTransaction transaction) {
            // The document gets empty name fields, a UTC timestamp and type NoteConfirm. Its Name
            // is read right after Done() and becomes ИдФайл of the notice.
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



            // The product version for ВерсПрог comes from the variable resources held in the
            // action environment.
            var варРес = this.Context.Environment.GetData<IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());

            // УчастЭДО and ОтпрДок both describe the same connection with the same legal info.
            // ИмяПостФайла drops the extension, so A.xml gives A, and the signer comes from the
            // company's CEO certificate. The receipt date and time use local time, while the
            // document timestamp above is UTC.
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
													ИмяПостФайла = Path.GetFileNameWithoutExtension(mainDocFileName), 
													ЭЦППолФайл = GetMainDocSignsContent()
                                                }
                                    },
                                        ОтпрДок = new ФайлДокументОтпрДок
                                       	{
                        			        ИдУчастЭДО = _targetConn.AbonentIdentifier, 
											Item = GetLegalInfoToNote(_targetConn)
										},
                                Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
                            }
                    };

            // The XML is serialized in Windows-1251 and replaces any earlier content. The stream
            // is then rewound to 0 so the next reader starts at the beginning.
            using (var ms = _serializationService.Serialize<Файл>(izv, Encodings.Windows1251)) {
                newDoc.ClearContent();
                newDoc.Content.WriteData(ms.ReadAllBytes());
                newDoc.Content.Position = 0;
            }

            return newDoc;
        }

        /// <summary>
        /// Unlike the outer notice actions, the recipient role here is the inherited ContractorRole
        /// rather than a fixed Recipient.
        /// </summary>
        protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder) {
            var from = _targetConn.AbonentIdentifier;
            var to = _targetExchange.TargetContractingParty.AbonentIdentifier;

            outputBuilder.SetupParticipants(ParticipantRole.Sender, from, ContractorRole, to);
            outputBuilder.SetupMainDocCode((byte)DocumentType.NoteConfirm);
        }

        /// <summary>
        /// Each remaining document becomes its own one-element group. A document is dropped only
        /// when it has type code 208 and an original file name starting with LETTER, so a LETTER
        /// file of another type, or a 208 with any other name, stays.
        /// </summary>
        protected override IEnumerable<IEnumerable<IPackageDocumentInfo>> GetDocsGroups(IPackageDescription packageDescription) {
            return packageDescription.Documents
                .Where(d => d.DocumentTypeCode != 208 || !d.OriginalFileName.StartsWith("LETTER"))
                .Select(d => (IEnumerable<IPackageDocumentInfo>)new[] { d })
                .ToArray();
        }
    }
}
