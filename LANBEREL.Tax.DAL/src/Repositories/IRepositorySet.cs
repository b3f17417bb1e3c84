namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// Repository set
    /// </summary>
    public interface IRepositorySet
    {
        /// <summary>
        /// Login repository
        /// </summary>
        IConnectionRepository ConnectionRepository { get; }

        /// <summary>
        /// Document repository
        /// </summary>
        IDocumentRepository DocumentRepository { get; }

        /// <summary>
        /// Message repository
        /// </summary>
        IMessageRepository MessageRepository { get; }

        /// <summary>
        /// Transfers repository
        /// </summary>
        ITransferRepository TransferRepository { get; }

        /// <summary>
        /// ION Online reports
        /// </summary>
        IIonOnlineReportRepository IonOnlineReportRepository { get; }

        /// <summary>
        /// List for RDLC, which disable export to excel.
        /// </summary>
        IDisabledReportingRepository DisabledReportingRepository{get;}
        /// <summary>
        /// Store settings for DisabledColumnsLogic class.
        /// </summary>
        ITaxDisabledColumnsRepository DisabledColumnsRepository { get; }
    }
}
