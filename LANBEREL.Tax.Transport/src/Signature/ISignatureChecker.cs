/*
 * Declares signature verification, either against a signature file and a list of matched
 * thumbprints, or against the original content stream.
 */
using System.IO;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Transport.Packages;

namespace LANBEREL.Tax.Transport.Signature
{
    public interface ISignatureChecker
    {
        void Check(SignatureFile signFile, ISignature sign, string[] matchedThumbpints);
        void Check(ISignature signature, Stream originalContent);        
    }
}
