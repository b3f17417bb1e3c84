/*
 * Represents a signature entry of a package, which can be checked against the content it signs or
 * created by signing a stream with a certificate. The signed content comes from the Owner set at
 * construction, or from a file or stream passed to VerifyFor. Every check ends in
 * VerifyFor(Stream), which stores the signer certificate and thumbprint when it succeeds, and
 * Create fills those same fields from the signing certificate.
 */
#region using

using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.Tax.Transport.Repository.Properties;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

#endregion using

namespace LANBEREL.Tax.Transport.Packages
{
    public sealed class SignatureFile : PackageFile
    {
        /// <summary>
        /// Only the constructors that take an owner set this field; the others leave it null, so
        /// Verify cannot be used on those instances.
        /// </summary>
        private PackageFile owner;

        private X509Certificate2 certificate;
        /// <summary>
        /// Stays empty until a verification succeeds or Create fills it.
        /// </summary>
        private string thumbprint = string.Empty;

        public SignatureFile(string name, byte[] content)
            : base(name, content)
        {
        }

        public SignatureFile(string name, Stream content)
            : base(name, content)
        {
        }

        public SignatureFile(string name, byte[] content, PackageFile owner)
            : base(name, content)
        {
            owner.NotNull("owner");
            this.owner = owner;
        }

        public SignatureFile(PackageFile file)
            : base(file.Name, file.ContentAsArray)
        {
        }

        public SignatureFile(PackageFile file, PackageFile owner)
            : this(file.Name, file.ContentAsArray, owner)
        {
        }

        public string Thumbprint
        {
            get { return thumbprint; }
        }

        public X509Certificate2 Certificate
        {
            get { return certificate; }
        }

        public bool HasCertificate
        {
            get { return certificate != null; }
        }

        public PackageFile Owner
        {
            get { return owner; }
        }

        public bool HasOwner
        {
            get { return owner != null; }
        }

        public bool Verify()
        {
            if (!HasOwner)
            {
                // Without an owner there is no content to check, so the failure is reported
                // through TaxTransportException under the validation context.
                TaxTransportException.RaiseException(Resources.Context_SignValidate, Resources.ErrNoOwner, null);  
            }

            return VerifyFor(Owner.ContentAsStream);
        }

        public bool VerifyFor(PackageFile owner)
        {
            owner.NotNull("owner");
            return VerifyFor(owner.ContentAsStream);
        }
        
        public bool VerifyFor(Stream content)
        {
            content.NotNull("content");
            try
            {
                // These are cleared first so that a failed or throwing check never leaves behind
                // the certificate and thumbprint of an earlier successful call.
                certificate = null;
                thumbprint = string.Empty;
                X509Certificate2 cert = null;
                CMS.Verify(ref cert, ContentAsStream, content, true, null);
                certificate = cert;
                // Success depends only on CMS.Verify handing back a certificate; a null
                // certificate leads to false.
                if (cert != null)
                {
                    this.thumbprint = cert.Thumbprint;
                    return true;
                }
            }
            catch (Exception e)
            {
                TaxTransportException.RaiseException(Resources.Context_SignValidate, e.Message, e);
            }
            return false;
        }

        public static SignatureFile Create(string name, Stream data, X509Certificate2 cert)
        {
            name.NotNullEmpty("name");
            data.NotNull("data");
            cert.NotNull("cert");

            // A seekable stream is rewound so that all of the data is signed, not only what
            // remains after an earlier read.
            if (data.CanSeek)
            {
                data.Position = 0;
            }

            using (var signedData = new MemoryStream())
            {
                CMS.Sign(cert, data, signedData, true, X509IncludeOption.EndCertOnly, null );
                signedData.Flush();

                // ToArray copies the bytes, so the returned file keeps its content after
                // signedData is disposed. The certificate fields are filled from the signer
                // without calling Verify.
                return new SignatureFile(name, signedData.ToArray()) { certificate = cert, thumbprint = cert.Thumbprint };
            }
        }
    }
}
