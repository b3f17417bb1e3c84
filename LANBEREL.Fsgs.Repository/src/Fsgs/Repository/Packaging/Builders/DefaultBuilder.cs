/*
 * A general package builder: unlike the builders with fixed values, it reports whatever exchange
 * type, transaction type and package version it was constructed with. All other package building
 * is left to PackageBuilder.
 */
using TORDALOR.FSGS.Repository.Packaging;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.Repository.Packaging.Builders
{
    /// <summary>
    /// Построитель пакета по умолчанию
    /// </summary>
    internal class DefaultBuilder : PackageBuilder
    {
        public override ExchangeType ExchangeType
        {
            get { return _exchangeType; }
        }

        public override TransactionType TransactionType
        {
            get { return _transactionType; }
        }

        public override PackageVersion Version
        {
            get { return _packageVersion; }
        }

        private readonly PackageVersion _packageVersion;
        private readonly TransactionType _transactionType;
        private readonly ExchangeType _exchangeType;

        /// <summary>
        /// The three leading arguments are stored and returned unchanged by the overridden
        /// properties. The remaining sender, recipient, time zone, crypto service and division
        /// arguments go straight to the base constructor in the same order.
        /// </summary>
        public DefaultBuilder(ExchangeType exchangeType, TransactionType tranType, PackageVersion version,
                              string senderID, ParticipantRole senderRole, string recipientID,
                              ParticipantRole recipientRole, short? fsgsTimeZone, ICryptoService cryptoService, string senderSystem, string recipientDivisionIdentifier, string senderDivisionIdentifier)
            : base(senderID, senderRole, recipientID, recipientRole, fsgsTimeZone, cryptoService, senderSystem, recipientDivisionIdentifier, senderDivisionIdentifier)
        {
            _exchangeType = exchangeType;
            _transactionType = tranType;
            _packageVersion = version;
        }
    }
}
