/*
 * Signature record with a no-op content callback. It holds the certificate thumbprint, type and
 * file name, plus a check result: IsCorrect stays null until a check sets it, along with the
 * reason and the check date.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class SignatureEntity : BaseContentEntity, ISignature
    {
        public SignatureEntity()
            : base((a) => {  })
        {
        }

        public string CertificateThumbprint { get; set; }

        public SignatureType Type { get; set; }

        public bool? IsCorrect { get; set; }

        public string ReasonIncorrect { get; set; }

        public DateTime? CheckDate { get; set; }

        public String Name {get;set;}
    }
}
