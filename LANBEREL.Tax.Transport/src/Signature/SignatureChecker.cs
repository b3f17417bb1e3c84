/*
 * Checks signatures and records the outcome on an ISignature instead of throwing. One overload
 * verifies a signature's stored content against a separate content stream. The other verifies an
 * already parsed SignatureFile and then checks its certificate with the factory's checker against
 * the given thumbprints. Exceptions are caught, their message is stored, and IsValid is set to
 * false.
 */
namespace LANBEREL.Tax.Transport.Signature
{
    using System;
    using System.IO;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.Transport.Packages;

    public sealed class SignatureChecker : ISignatureChecker
    {
        private ICertificateCheckerFactory _checkerfacoty;

        public SignatureChecker(ICertificateCheckerFactory checkerfactory)
        {
            _checkerfacoty = checkerfactory;
        }

        public void Check(ISignature sign, Stream signContent)
        {
            try
            {
                var signFile = new SignatureFile("noname", sign.Content);
                sign.IsValid = signFile.VerifyFor(signContent);
            }
            catch (Exception ex)
            {
                sign.ErrorDescription = ex.Message;
                sign.IsValid = false;
            }
        }

        public void Check(SignatureFile signFile, ISignature sign, string[] matchedThumbpints)
        {
            try
            {
                // Clearing the note first keeps a note from an earlier check from surviving a
                // successful one.
                sign.CertificateNote = null;
                sign.IsValid = signFile.Verify();
                // Reading Certificate here can throw, which the outer catch turns into an
                // ErrorDescription.
                sign.CertificateThumbprint = signFile.Certificate.Thumbprint;

                var cert_checker = _checkerfacoty.Instance;
                try
                {
                    // A failed certificate check overrides a successful signature verification and
                    // stores its reason in CertificateNote.
                    CertificateCheckResult result = cert_checker.Check(signFile.Certificate, matchedThumbpints);
                    if (result.IsValid)
                    {
                        sign.CertificateNote = null;
                    }
                    else
                    {
                        sign.CertificateNote = result.InvalidReason;
                        sign.IsValid = false;
                    }
                }
                catch (Exception ex)
                {
                    // При сбое в проверке сертификата пишем сообщение
                    sign.CertificateNote = ex.Message;
                    // Certificate-check failures go to CertificateNote, while failures in
                    // verifying the signature itself go to ErrorDescription.
                    sign.IsValid = false;
                }

            }
            catch (Exception ex)
            {
                sign.ErrorDescription = ex.Message;
                sign.IsValid = false;
            }
        }
    }
}
