/*
 * Verifies a CMS signature held separately from the document content, and records the outcome,
 * check time and any failure reason on the signature object. Check runs the verification through
 * DoCheck and converts the recorded result into a bool.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public sealed class SignatureCheckService : ISignatureCheckService
    {
        private ICryptoService _cryptoService;

        public SignatureCheckService(ICryptoService cryptoService)
        {
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// Modifies the signature as a side effect; a null IsCorrect is returned as false.
        /// </summary>
        public bool Check(ISignature signature, IEdoExchangeMember document)
        {
            DoCheck(signature, document);
            if (signature.IsCorrect == null)
                return false;
            return ((bool)signature.IsCorrect);
        }


        /// <summary>
        /// Both streams are rewound before verifying and again in finally, so later readers start
        /// at the beginning. Any exception from Verify sets IsCorrect to false, with its message as
        /// the reason. CheckDate is set even when verification fails.
        /// </summary>
        private void DoCheck(ISignature signature, IEdoExchangeMember document)
        {
            signature.CheckDate = DateTime.Now;

            try
            {
                document.Content.Position = 0;
                signature.Content.Position = 0;

                System.Security.Cryptography.X509Certificates.X509Certificate2 signerCert = null;
                CMS.Verify(ref signerCert, signature.Content, document.Content);

                signature.IsCorrect = true;
                signature.ReasonIncorrect = string.Empty;
            }
            catch (Exception ex)
            {
                signature.IsCorrect = false;
                signature.ReasonIncorrect = ex.Message;
            }
            finally
            {
                signature.Content.Position = 0;
                document.Content.Position = 0;
            }
        }
    }
    
}
