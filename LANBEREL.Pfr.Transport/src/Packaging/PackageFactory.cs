/*
 * Chooses the package builder for a pair of exchange and transaction types and hands it the
 * sender's registration number, the roles, the recipient, the time zone and the crypto service.
 * The pairs are tested in a fixed order and the first match wins. Any pair without a dedicated
 * builder falls back to an UnknownPackageBuilder, which is then initialized with the version and
 * both types.
 */
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport.Packaging.Builders;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging
{
    public class PackageFactory : IPackageFactory
    {
        /// <summary>
        /// The one crypto service passed on to every builder this factory creates.
        /// </summary>
        protected readonly ICryptoService _cryptoService;

        public PackageFactory(ICryptoService cryptoService)
        {
            _cryptoService = cryptoService;
        }

        public IPackageBuilder GetBuilder(ExchangeType exchangeType, TransactionType transactionType, PfrCompanyInfo sender, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole, short? pfrTimeZone, PackageVersion version, string senderSystem)
        {
            if (exchangeType == ExchangeType.Information && transactionType == TransactionType.Information)
                return AbonentInformationInfoBuilder.Create(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, version, _cryptoService, senderSystem);

            // A Letter exchange with any transaction type other than Letter or LetterConfirm
            // leaves the switch, matches none of the later checks and ends at the fallback
            // builder.
            if (exchangeType == ExchangeType.Letter)
            {
                switch (transactionType)
                {
                    case TransactionType.Letter:
                        return LetterBuilder.Create(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, version, _cryptoService, senderSystem);
                        
                    case TransactionType.LetterConfirm:
                        return LetterConfirmBuilder.Create(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, version, _cryptoService, senderSystem);
                }
            }

            if (exchangeType == ExchangeType.CoordinationFIOandSNILS && transactionType == TransactionType.Request)
            {
                // These constructor-based request builders get no version argument, unlike the
                // builders made through Create.
                return new CoordFIOandSNILSBuilder(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, _cryptoService, senderSystem);
            }
            if (exchangeType == ExchangeType.PaymentsClarification && transactionType == TransactionType.Request)
            {
                return new QueryPaymentsBuilder(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, _cryptoService, senderSystem);
            }
            if (exchangeType == ExchangeType.CertificateRegistration && transactionType == TransactionType.CertificateRegistration)
            {
                return CertificateInfoBuilder.Create(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, version, _cryptoService, senderSystem);
            }
            
            if (exchangeType == ExchangeType.PreRetirementRequest && transactionType == TransactionType.Request)
            {
                return new PreRetirementRequestBuilder(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, _cryptoService, senderSystem);
            }
            if (exchangeType == ExchangeType.EDO && transactionType == TransactionType.Information)
            {
                // The EDO builder gets the whole sender object and the transaction type, but no
                // roles, time zone, version or sender system.
                return new EDOBuilder(_cryptoService, sender, recipientID, transactionType);
            }
            var builder = new UnknownPackageBuilder(sender.RegNumber, senderRole, recipientID, recipientRole, pfrTimeZone, _cryptoService, senderSystem);
            // This builder's constructor does not take the version or the types, so they are
            // supplied here before it is returned.
            builder.Initialize(version, exchangeType, transactionType);
            return builder;
        }

    }
}
