/*
 * Builds a request package that reports Ver_1_2, a payments clarification exchange and a Request
 * transaction. AddSpecialDocuments writes one request description XML with the current PFR time, a
 * fixed file name and the sender ID as organization number. It then stores that XML zipped and
 * encrypted for the recipient thumbprint and flags it as special. Create ignores its version
 * argument and calls the constructor directly.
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
    public class CoordFIOandSNILSBuilder : PackageBuilder
    {
        public CoordFIOandSNILSBuilder(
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
            // Ver_1_2 is returned even though the class sits in the _1_3 namespace.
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
            // The send time comes from CurrentPFRTime and is turned into a string by
            // MiscUtil.ToPRFDateTimeString before it goes into the XML.
            reqDescrXml.SendDateTime = MiscUtil.ToPRFDateTimeString(CurrentPFRTime);
            // The same fixed name is written for every request, whatever documents the package
            // holds.
            reqDescrXml.FileName = "запрос.xml";
            // The sender ID given to the constructor becomes the organization number.
            reqDescrXml.OrganizationNumber = SenderID;

            PackageFile file;
            using (MemoryStream ms = new MemoryStream())
            {
                reqDescrXml.Save(ms);
                // Save leaves the stream at its end, so the position is reset before AddDocument
                // reads it; the using block, not AddDocument, disposes the stream.
                ms.Position = 0;
                // Positional flags ask for zipping and for encryption with recepientThumbprint,
                // with no original file name and the full data kept.
                file = AddDocument(ms, false, String.Empty, ContentType.Xml, DocumentType.RequestDescription,
                        PFRDocumentType.None, true, true, recepientThumbprint, false);
            }
            file.IsSpecialFile = true;
            // Always a single-element list holding the description file.
            return new List<PackageFile>() {file}; 
        }

        #endregion 

        /// <summary>
        /// The version parameter is ignored, so the result always reports Ver_1_2.
        /// </summary>
        public static CoordFIOandSNILSBuilder Create(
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
            // The version argument is not forwarded, and the constructor takes no version.
            return new CoordFIOandSNILSBuilder(
                                            senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                                            cryptoService, senderSystem
                                           );
        }
    }
    
}
