/*
 * Declares the one factory call that returns a package builder chosen from exchange type,
 * transaction type, sender, roles, recipient, time zone, version and sending system.
 */
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Unlike the builder constructors, GetBuilder takes the sender as a PfrCompanyInfo and has no
    /// crypto service parameter, so each implementation supplies those itself.
    /// </summary>
    public interface IPackageFactory
    {
        /// <summary>
        /// Вернуть нужный конструктор пакета 
        /// </summary>
        /// <returns></returns>
        IPackageBuilder GetBuilder(
                                    ExchangeType exchangeType, 
                                    TransactionType transactionType, 
                                    PfrCompanyInfo sender,
                                    ParticipantRole senderRole, 
                                    string recipientID, 
                                    ParticipantRole recipientRole, 
                                    short? pfrTimeZone,
                                    PackageVersion version,
                                    string senderSystem
                                  );
    }
}
