namespace LANBEREL.Pribevio.DAL.Entities
{
    using System.Security.Cryptography;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Common;

    /// <summary>
    /// Электронная подпись
    /// </summary>
    public class SignatureEntity : BaseContentEntity, ISignature
    {
        /// <summary>
        /// Отпечаток серификата
        /// </summary>
        protected string _certificateThumbprint;


        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="SignatureEntity"/>.
        /// </summary>
        public SignatureEntity()
            : base(a => { })
        {
        }

        /// <summary>
        /// Gets or sets примечание к сертификату
        /// </summary>
        public string CertificateNote { get; set; }

        /// <summary>
        /// Gets or sets признак, определяющий была ли проверена подпись
        /// </summary>
        public bool Verified { get; set; }

        /// <summary>
        /// Gets or sets примечание
        /// </summary>
        public string Note { get; set; }
        
        /// <summary>
        /// Gets or sets отпечаток сертификата
        /// </summary>
        public string CertThumbprint
        {
            get
            {
                // The getter and setter wrap the protected field, so derived classes may read or
                // write _certificateThumbprint directly with the same effect.
                return _certificateThumbprint;
            }

            set
            {
                // The value is stored as given, with no format check; null and an empty string are
                // kept unchanged.
                _certificateThumbprint = value;
            }
        }
    }
}
