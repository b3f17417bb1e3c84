/*
 * Packs documents for exchange as a PackageManager variant that never derives a letter category
 * and builds each package entry from the document's signature bytes, zipped but not encrypted.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport
{
    internal class EDOPackageManager : PackageManager
    {
        public EDOPackageManager(ITransaction mainTransaction, IDocumentExchange docEx, IConnection connection, ICryptoService cryptoService, IPackageFactory packageFactory)
            : base(mainTransaction, docEx, connection, cryptoService, packageFactory)
        {
        }

        protected override PFRLetterKind GetLetterCategory(string responseExchangeID)
        {
            // No exchange lookup is done, so the category is always None whatever ID is given, and
            // the exchange's direction is left untouched.
            return PFRLetterKind.None;
        }

        protected override IPackageFile AddDocToPackage(IDocument doc, IPackageBuilder packageBuilder, string cryptThumbprint, bool storeOnlyHashOfOriginalData, SignerRole signerRole, string signerThumbprint)
        {
            DocumentType exchangeDocType = doc.ExchangeDocType;
            // Exactly one signature with non-empty content is expected: none gives null and the
            // exception below, while two or more make SingleOrDefault throw.
            ISignature signature = doc.Signatures.SingleOrDefault(s => s.Content != null && s.Content.Length > 0);
            if (signature == null)
                throw new Exception($"У документа {doc.FileName} нет подписей");
            // The signature content, not the document's own data, is what goes into the package.
            return packageBuilder.AddDocument(signature.Content, true, doc.FileName,
                DocumentTypeClass.GetDocumentTypeContent(exchangeDocType, doc.FileName), exchangeDocType,
                doc.DocumentType,
                zip: true, crypt: false, cryptThumbprint: cryptThumbprint, storeOriginalDataHashOnly: storeOnlyHashOfOriginalData);
        }
    }
}
