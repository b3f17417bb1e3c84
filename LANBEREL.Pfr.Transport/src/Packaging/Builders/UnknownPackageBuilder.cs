/*
 * Builder whose version, exchange type and transaction type are set at run time instead of being
 * fixed by an override. Until Initialize runs, the three properties return the default values of
 * their enums. Initialize stores the given values and replaces the package with a new one built
 * from them. The builder adds no special documents.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Неизвестный пакет - не получится собрать или открыть для сейвинга ИСВ!!
    /// </summary>
    public class UnknownPackageBuilder : PackageBuilder
    {
        public UnknownPackageBuilder(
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

        private PackageVersion _version;
        public override PackageVersion Version
        {
            get { return _version; }
        }

        private ExchangeType _exchangeType;
        public override ExchangeType ExchangeType
        {
            get { return _exchangeType; }
        }
        private TransactionType _transactionType;
        public override TransactionType TransactionType
        {
            get { return _transactionType; }
        }

        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, PFRLetterKind categoty)
        {
            // Returns null, not an empty list, so any caller enumerating the result has to check
            // for null first.
            return null;
        }
        #endregion
        internal void Initialize(PackageVersion version, ExchangeType exchangeType, TransactionType transactionType)
        {
            _version = version;
            _exchangeType = exchangeType;
            _transactionType = transactionType;
            // Built from the properties just assigned, so the new package matches them; it
            // replaces the earlier package reference, so files added before Initialize are not in
            // the new package.
            _package = new Package(Version, ExchangeType, TransactionType);
        }
    }
}
