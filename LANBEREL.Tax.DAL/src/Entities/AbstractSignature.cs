/*
 * Base signature entity holding certificate details, validity, signer role and error text, with
 * content filled by the delegate given to the constructor. HasContent always reports true.
 */
using System;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    public abstract class AbstractSignature : BaseContentEntity, ISignature
    {
        public AbstractSignature(Action<Stream> fillContentAction) : base(fillContentAction)
        {
        }

        public string CertificateNote { get; set; }
        public bool IsValid { get; set; }
        public string CertificateThumbprint { get; set; }
        public SignerRole SignerRole { get; set; }
        public string Name { get; set; }
        public string ErrorDescription { get; set; }
        public bool HasContent => true;
    }
}
