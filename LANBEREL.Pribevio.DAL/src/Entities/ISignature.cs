namespace LANBEREL.Pribevio.DAL.Entities
{
    using System.IO;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Электронная подпись
    /// </summary>
    public interface ISignature : IEntity
    {
        /// <summary>
        /// Gets or sets отпечаток сертификата
        /// </summary>
        string CertThumbprint { get; set; }
        
        /// <summary>
        /// Gets or sets примечание к сертификату
        /// </summary>
        string CertificateNote { get; set; }

        /// <summary>
        /// Gets or sets признак, определяющий была ли проверена подпись
        /// </summary>
        bool Verified { get; set; }

        /// <summary>
        /// Gets or sets примечание
        /// </summary>
        string Note { get; set; }

        /// <summary>
        /// Gets а content
        /// </summary>
        Stream Content { get; }
    }
}
