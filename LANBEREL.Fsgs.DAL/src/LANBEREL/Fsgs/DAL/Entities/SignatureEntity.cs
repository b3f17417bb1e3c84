/*
 * A signature with its type, verification flag, certificate thumbprint and notes; content filling
 * is a no-op.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class SignatureEntity : BaseContentEntity, ISignature
    {
        public SignatureType Type { get; set; }

        public bool Verified { get; set; }

        public string CertificateThumbprint { get; set; }

        public string Note { get; set; }
        
        public string CertificateNote { get; set; }

        /// <summary>
        /// Empties the content stream in place. The stream must be seekable and writable, or these
        /// calls throw.
        /// </summary>
        public void ClearContent()
        {
            this.Content.Position = 0;
            this.Content.SetLength(0);
        }

        public SignatureEntity() : base(_ => { })
        { }
    }
}
