/*
 * Builds the request package for a payments clarification exchange. The fixed Version,
 * ExchangeType and TransactionType overrides describe the package. AddSpecialDocuments creates one
 * request description XML stamped with the current PFR time and the sender ID. It stores that XML
 * zipped and encrypted for the recipient thumbprint and flags it as special. Create calls the
 * constructor directly and makes no choice by version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Объект для сбора пакета с запросом выплат  с ФСС
    /// обертка для сбора пакета
    /// </summary>
    public class QueryPaymentsBuilder : PackageBuilder
    {
        /// <summary>
        /// Builder for a payment request package. It always reports Ver_1_2 and an exchange with the
        /// social insurance fund.
        /// </summary>
        public QueryPaymentsBuilder(
                        string senderID, 
                        ParticipantRole senderRole, 
                        string recipientID, 
                        ParticipantRole recipientRole,
                        short? pfrTimeZone,
                        ICryptoService cryptoService, 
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
            // Ver_1_2 no matter which version value the caller handed to Create.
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
            // Formatted by MiscUtil.ToPRFDateTimeString from CurrentPFRTime, so the XML carries
            // text in the PFR date format rather than a raw DateTime.
            reqDescrXml.SendDateTime = MiscUtil.ToPRFDateTimeString(CurrentPFRTime);
            // A fixed literal that is not taken from any document in the package, so every request
            // description built here names the same file.
            reqDescrXml.FileName = "запрос.xml";
            // OrganizationNumber is filled from the sender ID given to the constructor.
            reqDescrXml.OrganizationNumber = SenderID;

            PackageFile file;
            using (MemoryStream ms = new MemoryStream())
            {
                reqDescrXml.Save(ms);
                // Rewinds after Save so AddDocument reads from the start; the using block disposes
                // the stream, which is why false is passed as closeStream.
                ms.Position = 0;
                // Zipped and encrypted with recepientThumbprint, with no original file name and
                // the full data kept rather than only its hash.
                file = AddDocument(ms, false, String.Empty, ContentType.Xml, DocumentType.RequestDescription,
                        PFRDocumentType.None, true, true, recepientThumbprint, false);
            }
            file.IsSpecialFile = true;
            // The result is always a one-element list, unlike the null that UnknownPackageBuilder
            // returns from the same override.
            return new List<PackageFile>() {file}; 
        }

        #endregion 

        /// <summary>
        /// The version argument is ignored, so the builder always reports Ver_1_2.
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
            // Forwards every argument except version; the concrete CryptoService it takes is
            // passed where the constructor accepts ICryptoService.
            return new QueryPaymentsBuilder(
                                            senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                                            cryptoService, senderSystem
                                           );
        }
    }
    
}
