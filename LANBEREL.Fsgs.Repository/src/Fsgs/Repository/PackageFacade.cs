/*
 * Builds one outgoing exchange package from a PackageBuilderParams object. It picks a builder that
 * fits the exchange and transaction type, lets callers add documents, signatures and a receipt
 * confirmation, and hands over the finished package once. The constructor chooses and prepares the
 * builder. AddDocument, AddSign and AddReceiveConfirm all feed that builder or the files it
 * returns, and GetPackage adds the package description and returns the result. The params object
 * is kept for the facade's whole life and supplies thumbprints, roles and identifiers to every
 * later call. GetPackageName forms the zip name from the same identifiers and type codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORDALOR.FSGS.Repository.Packaging;
using LANBEREL.Fsgs.DAL.Attributes;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.Repository.Packaging.Builders;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.Repository
{
    /// <summary>
    /// Предоставляет интерфейс доступа к функциям по созданию пакета
    /// </summary>
    public class PackageFacade
    {
        #region Private member's
        /// <summary>
        /// Builder chosen in the constructor; every document, signature and the final description
        /// go through it.
        /// </summary>
        private readonly PackageBuilder _builder;
        /// <summary>
        /// Parameters kept from construction; later calls read thumbprints, roles, identifiers and
        /// the invert flag from here.
        /// </summary>
        private readonly PackageBuilderParams _params;
        /// <summary>
        /// Set by the first GetPackage call, so a second call fails instead of adding the
        /// description again.
        /// </summary>
        private bool _packageAlreadyReturned;
        #endregion
        #region Public methodss

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PackageFacade"/>
        /// </summary>
        /// <param name="builderParams">параметры создания пакета <see cref="PackageBuilderParams"/></param>
        public PackageFacade(PackageBuilderParams builderParams)
        {
            _params = builderParams;

            // The three typed checks need different ExchangeType values, so at most one of them
            // can match. For example, ExchangeType.Report with TransactionType.Letter matches none
            // of them and falls through to the default builder.
            if (builderParams.ExchangeType == ExchangeType.RespondentLetter && 
                builderParams.TransactionType == TransactionType.Letter)
            {
                _builder = GetRespondentLetterBuilder(builderParams);
            }
            
            if (builderParams.ExchangeType == ExchangeType.Report &&
                builderParams.TransactionType == TransactionType.Report)
            {
                _builder = GetReportBuilder(builderParams);
            }

            if (builderParams.ExchangeType == ExchangeType.Error &&
                builderParams.TransactionType == TransactionType.ErrorNotification)
            {
                _builder = GetErrorBuilder(builderParams);
            }

            // Any combination not handled above gets the generic builder, including a matching
            // exchange type paired with a different transaction type.
            if(_builder == null)
            {
                _builder = GetDefaultBuilder(builderParams);
            }

            // The exchange ID is handed to the builder only when IsNullEmpty is false for it;
            // otherwise SetDocumentExchangeID is not called.
            if (!_params.DocumentExchangeID.IsNullEmpty())
            {
                _builder.SetDocumentExchangeID(_params.DocumentExchangeID);
            }
        }

        /// <summary>
        /// The letter builder takes addressing, time zone, crypto service and divisions from the
        /// params. The subject, category, reply chain and recipient thumbprints are then added as
        /// the letter description.
        /// </summary>
        private static PackageBuilder GetRespondentLetterBuilder(PackageBuilderParams param)
        {
            var builder = new LetterBuilder(param.SenderIdentificator, param.SenderRole, param.RecipientIdentificator,
                param.RecipientRole, param.FsgsTimeZone, param.CryptoService, param.SenderSystem,param.RecipientDivisionIdentificator,
                param.SenderDivisionIdentificator);

            builder.AddLetterDescription(param.LetterSubject, param.LetterCategory, param.LetterResponseTo,param.RecipientCertThumbprints);
            return builder;
        }

        private static PackageBuilder GetErrorBuilder(PackageBuilderParams param)
        {
            // An error package needs a description and a file name, so a missing ErrorInfo aborts
            // construction of the whole facade with ApplicationException.
            if (param.ErrorInfo == null)
            {
                throw new ApplicationException("ErrorInfo can't be null, when creating ErrorBuilder");
            }
            var builder = new ServerErrorBuilder(param.SenderIdentificator, param.SenderRole,
                param.RecipientIdentificator, param.RecipientRole, param.FsgsTimeZone, param.CryptoService,
                param.SenderSystem,param.RecipientDivisionIdentificator, param.SenderDivisionIdentificator);

            builder.AddError(param.ErrorInfo.Description, param.ErrorInfo.FileName);
            return builder;
        }

        private static PackageBuilder GetReportBuilder(PackageBuilderParams param)
        {
            var builder = new ReportBuilder(param.SenderIdentificator, param.SenderRole,
                param.RecipientIdentificator, param.RecipientRole, param.FsgsTimeZone, param.CryptoService,
                param.SenderSystem,param.RecipientDivisionIdentificator, param.SenderDivisionIdentificator);

            // The report builder gets the ReportInfo and the recipient thumbprints, which the
            // report description needs.
            builder.AddReportDescription(param.ReportInfo,param.RecipientCertThumbprints);
            return builder;
        }

        private static PackageBuilder GetDefaultBuilder(PackageBuilderParams param)
        {
            // The fallback builder is always created for package version 1.1 and takes the
            // exchange and transaction types exactly as given.
            return new DefaultBuilder(param.ExchangeType, param.TransactionType, PackageVersion.Ver_1_1,
                param.SenderIdentificator, param.SenderRole, param.RecipientIdentificator, param.RecipientRole, param.FsgsTimeZone, param.CryptoService, param.SenderSystem, param.RecipientDivisionIdentificator, param.SenderDivisionIdentificator);
        }

        /// <summary>
        /// Добавляет файл, который будет включен в пакет
        /// </summary>
        /// <param name="stream">Stream с файлом</param>
        /// <param name="originalFileName">Имя файла</param>
        /// <param name="contentType">Кодировка файла</param>
        /// <param name="documentType">Тип документа</param>
        public PackageFile AddDocument(Stream stream, string originalFileName, ContentType contentType, DocumentType documentType)
        {
            // Documents added through the public method are always encrypted for the recipient
            // certificates.
            return AddDocument(stream, originalFileName, contentType,
                documentType, crypt: true);
        }

        private PackageFile AddDocument(Stream stream, string originalFileName, ContentType contentType
            , DocumentType documentType, bool crypt)
        {
            // The crypt flag and the recipient thumbprints from the params are passed on; the
            // other two boolean arguments are fixed for every document added through this facade.
            return _builder.AddDocument(stream,false,
               originalFileName, contentType,documentType,
                true, crypt, _params.RecipientCertThumbprints);
        }

        /// <summary>
        /// Добавляет цифровую подпись на файл в пакете
        /// </summary>
        /// <param name="packageFile">Файл на который добавляется подпись</param>
        public SignatureFile AddSign(PackageFile packageFile)
        {
            // A null file is rejected before any signing starts.
            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }

            // Signs with the sender's certificate thumbprint and role from the params; the
            // signature object itself is created by the file's own AddSign.
            return packageFile.AddSign(_params.SenderCertThumbprint, _params.SenderRole);
        }

        /// <summary>
        /// Подтверждает получение входящего пакета
        /// </summary>
        /// <param name="senderName">Имя отправителя</param>
        /// <param name="senderNaturalIdentifier">Член.идентификатор отправителя</param>
        /// <param name="recipientName"></param>
        /// <param name="recipientNaturalIdentifier"></param>
        /// <param name="receivedPackage">Получаемый пакет</param>
        public void AddReceiveConfirm(string senderName, string senderNaturalIdentifier,
            string recipientName,string recipientNaturalIdentifier, 
            Packaging.Package receivedPackage)
        {
            // Builds a receipt notification for a received package and adds it to this package as
            // a signed, unencrypted XML document.
            var xml = new ReceiveNotificationXml 
            {
                Parcel = new ParcelXml
                {
                    Sender = new ParcelSenderReceiverXml(),
                    Receiver = new ParcelSenderReceiverXml()
                }
            };

            // The notification travels back, so its sender side gets the name and natural
            // identifier of the received package's recipient. Without the invert flag it also
            // takes the Recipient identifier and role from the params; with the flag it takes the
            // Sender ones.
            var sender = xml.Parcel.Sender;
            sender.Name = recipientName;
            sender.NaturalIdentificator = recipientNaturalIdentifier;
            if (_params.IsInvertSenderRicepient)
            {
                sender.Identificator = _params.SenderIdentificator;
                sender.SubjectType = _params.SenderRole.ToDescription();
            }
            else
            {
                sender.Identificator = _params.RecipientIdentificator;
                sender.SubjectType = _params.RecipientRole.ToDescription();
            }

            var recipient = xml.Parcel.Receiver;
            recipient.Name = senderName;
            recipient.NaturalIdentificator = senderNaturalIdentifier;
            // The receiver side mirrors the choice above, so the two parties always end up with
            // opposite identifiers and roles.
            if (_params.IsInvertSenderRicepient)
            {
                recipient.Identificator = _params.RecipientIdentificator;
                recipient.SubjectType = _params.RecipientRole.ToDescription();
            }
            else
            {
                recipient.Identificator = _params.SenderIdentificator;
                recipient.SubjectType = _params.SenderRole.ToDescription();
            }

            xml.Parcel.DocumentArray = new ParcelDocumentArrayXml();
            // The notification refers to the received exchange through that package's ExchangeID.
            xml.Parcel.DocumentArray.DocFlowId = receivedPackage.ExchangeID;

            xml.Parcel.DocumentArray.Documents = new List<ParcelDocumentXml>();
            var documents = xml.Parcel.DocumentArray.Documents;

            // One entry is made per primary file of the received package, listing the file ID, the
            // description of its document type and every signature on it.
            foreach (var f in receivedPackage.GetPrimaryFiles())
            {
                var document = new ParcelDocumentXml();
                documents.Add(document);
                document.Identificator = f.ID;
                document.Type = f.DocumentType.ToDescription();
                document.Signatures = new List<ParcelSignatureXml>();
                foreach (var s in f.Signatures)
                {
                    var sign = new ParcelSignatureXml();
                    document.Signatures.Add(sign);
                    // Each signature gets the role of the notification's sender side, chosen by
                    // the same invert flag, and its raw bytes encoded as Base64.
                    sign.Role = _params.IsInvertSenderRicepient ?
                        _params.SenderRole.ToDescription() : _params.RecipientRole.ToDescription();
                    sign.Content = Convert.ToBase64String(s.Content);
                }
            }

            // The stream is disposed at the end of this block, after AddDocument and the signing
            // loop have both run.
            using (var s = xml.ToBytes().AsStream())
            {
                // With no file name and crypt false, the notification is added as plain XML of
                // type ReceiveNotification and then marked special. IsSpecial in DocumentTypeClass
                // also lists that document type.
                var pf = AddDocument(s, null, ContentType.Xml, DocumentType.ReceiveNotification, false);
                pf.IsSpecialFile = true;
                // Adds one signature per recipient thumbprint, always with RecipientRole whatever
                // the invert flag says; an empty thumbprint list leaves the notification unsigned.
                foreach (var recipientCertThumbprint in _params.RecipientCertThumbprints)
                {
                    pf.AddSign(recipientCertThumbprint, _params.RecipientRole);
                }
            }

        }

        /// <summary>
        /// Получоет пакет
        /// </summary>
        /// <returns>Построенный пакет <see cref="Packaging.Package"/></returns>
        public Packaging.Package GetPackage()
        {
            // The flag is set before AddDescription runs, so if AddDescription throws, a retry
            // still fails with "Package already returned".
            if (_packageAlreadyReturned)
            {
                throw new FsgsException("Package already returned");
            }
            _packageAlreadyReturned = true;
            // The invert flag is passed on so the description uses the same sender/recipient order
            // as the name and the receipt notification.
            _builder.AddDescription(_params.IsInvertSenderRicepient);

            return _builder.Package;
        }

        public string GetPackageName()
        {
            // A fresh UUID is made on each call, so two calls give two different names; use the
            // other overload to reproduce a name.
            return GetPackageName(Utils.GenerateNewUuid());
        }
        public string GetPackageName(string uuid)
        {
            string senderIdentificator;
            string recipientIdentificator;
            // With the invert flag the recipient identifier goes first, the same swap used in
            // AddReceiveConfirm.
            if (_params.IsInvertSenderRicepient)
            {
                senderIdentificator = _params.RecipientIdentificator;
                recipientIdentificator = _params.SenderIdentificator;
            }
            else
            {
                senderIdentificator = _params.SenderIdentificator;
                recipientIdentificator = _params.RecipientIdentificator;
            }
            // The name joins STAT, the two identifiers, the UUID, the ExchangeType's byte value
            // and the transaction code from its TransactionCodeAttribute with underscores. For
            // identifiers A and B and uuid U, the result is STAT_A_B_U_e_t.zip, where e and t are
            // those two numbers. GetCode throws FsgsException when the transaction type has no
            // code for this exchange type.
            return string.Format("STAT_{0}_{1}_{2}_{3}_{4}.zip",
                                 senderIdentificator, recipientIdentificator, uuid, (byte)_params.ExchangeType, Extentions.GetCode(_params.TransactionType, _params.ExchangeType));
        }
        #endregion

    }
}
