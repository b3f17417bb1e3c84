/*
 * Builds the request package for a payments clarification exchange, with Version fixed at Ver_1_2
 * and TransactionType at Request. AddSpecialDocuments makes a request description XML from the
 * current PFR time, a fixed file name and the sender ID. It adds that XML as a zipped document
 * encrypted for the recipient thumbprint and flags it as special. Create builds an instance
 * directly and does not branch on version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging.Builders._1_3
{
    /// <summary>
    /// Объект для сбора пакета с запросом выплат  с ФСС
    /// обертка для сбора пакета
    /// </summary>
    public class QueryPaymentsBuilder : PackageBuilder
    {
        public QueryPaymentsBuilder(
                        string senderID, 
                        ParticipantRole senderRole, 
                        string recipientID, 
                        ParticipantRole recipientRole,
                        short? pfrTimeZone,
                        CryptoService cryptoService, 
                        string senderSystem
                  ) 
            : base(
                    senderID, 
                    senderRole, 
                    recipientID,
                    recipientRole,
                    pfrTimeZone, 
                    cryptoService,
                    senderSystem
                  )
        {
        }

        #region Реализация IPackageBuilder

        public override PackageVersion Version
        {
            // Fixed at Ver_1_2, so a Ver_1_3 request passed to Create still yields a builder
            // reporting Ver_1_2.
            get { return PackageVersion.Ver_1_2;}
        }

        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.PaymentsClarification;}
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.Request; }
        }
        /// <summary>
        /// В запросе не требуется сопроводительных документов
        /// </summary>
        /// <param name="recepientThumbprint"></param>
        /// <param name="subject"></param>
        /// <param name="responseTo"></param>
        /// <param name="categoty"></param>
        /// <returns></returns>
        public override IEnumerable<PackageFile> AddSpecialDocuments
                                        (
                                        string recepientThumbprint, 
                                        string subject, 
                                        string responseTo, 
                                        PFRLetterKind categoty
                                        )
        {
            var reqDescrXml = new RequestDescriptionXml();
            // CurrentPFRTime is converted with MiscUtil.ToPRFDateTimeString, so the XML holds
            // formatted text rather than a DateTime.
            reqDescrXml.SendDateTime = MiscUtil.ToPRFDateTimeString(CurrentPFRTime);
            // A literal name shared by every request description this class builds.
            reqDescrXml.FileName = "запрос.xml";
            // Filled from the sender ID that the constructor handed to the base class.
            reqDescrXml.OrganizationNumber = SenderID;

            PackageFile file;
            using (MemoryStream ms = new MemoryStream())
            {
                reqDescrXml.Save(ms);
                // Resets the position after Save so AddDocument reads the whole XML; the stream is
                // disposed by the using block, with false passed as closeStream.
                ms.Position = 0;
                // In IPackageBuilder's order this sets zipping and encryption with
                // recepientThumbprint, an empty original name and the full data kept.
                file = AddDocument(ms, false, String.Empty, ContentType.Xml, DocumentType.RequestDescription,
                        PFRDocumentType.None, true, true, recepientThumbprint, false);
            }
            file.IsSpecialFile = true;
            // Returns exactly one file, the description just added.
            return new List<PackageFile>() {file}; 
        }

        #endregion 

        /// <summary>
        /// The version parameter is ignored, and the builder always reports Ver_1_2.
        /// </summary>
        public static QueryPaymentsBuilder Create(
                        string senderID, 
                        ParticipantRole senderRole, 
                        string recipientID, 
                        ParticipantRole recipientRole,
                        short? pfrTimeZone, 
                        PackageVersion version,
                        CryptoService cryptoService, 
                        string senderSystem
                       )
        {
            // The version argument is dropped; the constructor used here has no version parameter.
            return new QueryPaymentsBuilder(
                                            senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                                            cryptoService, senderSystem
                                           );
        }
    }
    
}
