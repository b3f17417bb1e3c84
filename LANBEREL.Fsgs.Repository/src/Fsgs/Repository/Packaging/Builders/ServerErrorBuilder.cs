/*
 * Builds error-notification packages: the package always reports the Error exchange type, the
 * ErrorNotification transaction and version Ver_1_1. AddError adds the error text as an XML
 * document.
 */
using TORDALOR.FSGS.Repository.Packaging;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.Repository.Packaging.Builders
{
    /// <summary>
    /// Построитель ошибки при разборе пакета (на стороне ФСГС) 
    /// </summary>
    internal class ServerErrorBuilder : PackageBuilder
    {
        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.Error; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.ErrorNotification; }
        }

        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_1; }
        }

        public ServerErrorBuilder(string senderID, ParticipantRole senderRole, string recipientID,
                            ParticipantRole recipientRole, short? fsgsTimeZone, ICryptoService cryptoService, string senderSystem, string recipientDivisionIdentifier, string senderDivisionIdentifier)
            : base(senderID, senderRole, recipientID, recipientRole, fsgsTimeZone, cryptoService, senderSystem, recipientDivisionIdentifier, senderDivisionIdentifier)
        {
        }

        /// <summary>
        /// Wraps errorText and errorFile in an ErrorDescriptionXml and adds its bytes as an
        /// ErrorDescription document with null recipient certificates. Unlike the letter
        /// description, the added file is not flagged IsSpecialFile, and each call adds a separate
        /// document.
        /// </summary>
        public void AddError(string errorText, string errorFile)
        {
            var errorDecr = new ErrorDescriptionXml() { Description = errorText, FileName = errorFile };
            AddDocument(errorDecr.ToBytes(), ContentType.Xml, DocumentType.ErrorDescription, true, false, null);
        }
    }
}
