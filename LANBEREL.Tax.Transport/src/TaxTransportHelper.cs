/*
 * Turns the files of a received package into stored documents, attachments and signatures.
 * SaveIncomingDocument reuses a waiting document linked to a top document or creates a new one,
 * while SaveTopIncomingDocument always creates one. Both go through FillIncomingDocument, which
 * sets the incoming flags and copies content via File2Document and File2Store. SaveSignatures
 * stores each signature on a document, chooses its signer role and expected thumbprint, and passes
 * it to the checker. ParseDateTime builds a DateTime from separate date and time strings.
 */
namespace LANBEREL.Tax.Transport {
    using System;
    using System.IO;
    using System.Linq;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Transport.Builder;
    using LANBEREL.Tax.Transport.Packages;
    using LANBEREL.Tax.Transport.Processing;
    using LANBEREL.Tax.Transport.Packages.Xml;
    using LANBEREL.Tax.Transport.Signature;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Resources.Tax;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.DAL.Entities;
    using System.Text.RegularExpressions;
    using TORDALOR.Crypto;
    using Z = TORDALOR.Tax.RepositoryXml.Constants;

    internal static class TaxTransportHelper {
        /// <summary>
        /// Copies a package file into an attachment's content stream after checking all three
        /// arguments.
        /// </summary>
        public static void File2Document(ITaxDalFacade db, PackageFile file, IAttachment attach) {
            db.NotNull("db");
            file.NotNull("cfile");
            attach.NotNull("doc");
            File2Store(file, attach.Content);
        }

        /// <summary>
        /// This is the document overload that FillIncomingDocument calls; it writes into the
        /// document's content stream.
        /// </summary>
        public static void File2Document(ITaxDalFacade db, PackageFile file, IDocument doc) {
            db.NotNull("db");
            file.NotNull("cfile");
            doc.NotNull("doc");
            File2Store(file, doc.Content);
        }

        /// <summary>
        /// Copies the whole content in 1 MiB (1024 * 1024 byte) blocks and rewinds store so the
        /// next reader starts at byte 0. It then resets the file so the same PackageFile can be
        /// read again.
        /// </summary>
        public static void File2Store(PackageFile file, Stream store) {
            file.NotNull("file");
            file.ContentAsStream.StreamCopyTo(store, 1024 * 1024);
            store.Position = 0;
            file.Reset();
        }

        public static IDocument SaveIncomingDocument(IPackage package, DocumentInfoXml docXml, IDocument topDoc, IMessage inputMsg, ITaxDalFacade db, DocumentContentType ctype) {
            package.NotNull("package");
            docXml.NotNull("docXml");
            topDoc.NotNull("topDoc");
            inputMsg.NotNull("inputMsg");
            db.NotNull("db");
            var include = db.Includes.DocumentIncludes.LoadSignatures;
            var param = new TaxDocumentQueryParam {
                RelatedForDocument = topDoc,
                IsWaiting = true,
                IsAttachment = false
            };
            // Among the waiting, non-attachment documents related to topDoc, the first one whose
            // content type equals ctype becomes the target.
            var inputDoc = db.Repositories.DocumentRepository.Query(param, include)
                .Where(d => d.ContentType == ctype)
                .FirstOrDefault();
            // If there is no match, or the match is no longer waiting, a new document is created
            // on the top document's route.
            if (inputDoc.IsNull() || !inputDoc.IsWaiting) {
                inputDoc = db.Repositories.DocumentRepository.CreateNew().ForRoute(topDoc.RelatedRoute).Done();
            }
            // Filling clears IsWaiting, so a document reused here cannot be matched again by a
            // later call for the same top document.
            FillIncomingDocument(inputDoc, package, docXml, topDoc, inputMsg, db, ctype, topDoc.RelatedRoute);
            return inputDoc;
        }

        public static IDocument SaveTopIncomingDocument(IPackage package, DocumentInfoXml docXml, ITaxRoute route, IMessage inputMsg, ITaxDalFacade db, DocumentContentType ctype, DocumentAcceptState acceptState) {
            package.NotNull("package");
            docXml.NotNull("docXml");
            route.NotNull("route");
            inputMsg.NotNull("inputMsg");
            db.NotNull("db");
            // Top documents are always new. Passing null as topDoc makes the fill take the tax
            // code from the route and set the relay code to 0.
            var inputDoc = db.Repositories.DocumentRepository.CreateNew().ForRoute(route).Done();
            FillIncomingDocument(inputDoc, package, docXml, null, inputMsg, db, ctype, route);
            inputDoc.AcceptState = acceptState;
            return inputDoc;
        }

        public static void SaveSignatures(ITaxDalFacade db, IConnection connection, IPackageBuilder bu, DocumentInfoXml docXml, IDocument doc, ISignatureChecker checker, ITaxSettingsService settings) {
            // This is the signed document's own file, found by name; each signature file below is
            // paired with it.
            var cfile = bu.Package[docXml.File.Name];
            foreach (var signInfo in docXml.Signatures) {
                SignerRole role;
                // Date-of-dispatch confirmations and "РассылкаСОС" exchanges are always treated as
                // signed by PostServer, whatever role the XML declares.
                if (docXml.DocumentType == "подтверждениеДатыОтправки" || bu.PackageXml.ExchangeType == "РассылкаСОС") {
                    role = SignerRole.PostServer;
                }
                else {
                    role = TaxSignerRoleByXmlSignerRole(signInfo.Role);
                }
                var file = new SignatureFile(bu.Package[signInfo.Name], cfile);
                // Each signature starts empty on the document and then receives the signature
                // bytes through File2Store.
                var sign = doc.AddSignature(new MemoryStream(), String.Empty);
                sign.Name = file.Name;
                sign.SignerRole = role;
                File2Store(file, sign.Content);
                // The expected thumbprint comes from settings by role. For example, an XML role of
                // Abonent maps to TaxDepartment and reads tax:GPR3Thumbprint. Any other role
                // leaves the array null and marks the signature invalid before the check.
                string[] signerThumbprints = null;
                switch (role) {
                    case SignerRole.PostServer:
                        signerThumbprints = new[] { settings.GetSetting<string>("inf:SosServerThumbprint") };
                        break;
                    case SignerRole.TaxDepartment:
                        signerThumbprints = new[] { settings.GetSetting<string>("tax:GPR3Thumbprint") };
                        break;
                    default: {
                        sign.IsValid = false;
                        sign.CertificateNote = Text.ErrUnknownSigner;
                        break;
                    }
                }
                // The checker runs for every signature, including unknown signers, which get a
                // null thumbprint array.
                checker.Check(file, sign, signerThumbprints);
            }
        }

        /// <summary>
        /// Every part starts from DateTime.MinValue. A non-empty string that matches its pattern
        /// overwrites the date or time parts, and anything else keeps the defaults. So an empty
        /// time gives midnight of the parsed date, and two empty strings give DateTime.MinValue.
        /// Parsed values outside the calendar's range make the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ParseDateTime(string dateString, string timeString) {
            var result = DateTime.MinValue;
            var day = result.Day;
            var year = result.Year;
            var mounth = result.Month;
            var hour = result.Hour;
            var min = result.Minute;
            var sec = result.Second;

            if (!string.IsNullOrEmpty(dateString)) {
                var match = Z.DateRe.Match(dateString);
                if (match.Success) {
                    day = int.Parse(match.Groups["day"].Value);
                    mounth = int.Parse(match.Groups["mounth"].Value);
                    year = int.Parse(match.Groups["year"].Value);
                }
            }

            if (!string.IsNullOrEmpty(timeString)) {
                var match = Z.TimeRe.Match(timeString);
                if (match.Success) {
                    hour = int.Parse(match.Groups["hour"].Value);
                    min = int.Parse(match.Groups["min"].Value);
                    sec = int.Parse(match.Groups["sec"].Value);
                }
            }

            return new DateTime(year, mounth, day, hour, min, sec);
        }

        /// <summary>
        /// Maps the XML signer role to the stored role: Abonent becomes TaxDepartment and SpecOp
        /// becomes PostServer.
        /// </summary>
        private static SignerRole TaxSignerRoleByXmlSignerRole(LANBEREL.Tax.Repository.Enums.SignerRole role) {
            switch (role) {
                case LANBEREL.Tax.Repository.Enums.SignerRole.Abonent:
                    return SignerRole.TaxDepartment;
                case LANBEREL.Tax.Repository.Enums.SignerRole.SpecOp:
                    return SignerRole.PostServer;
                default:
                    // An unknown role, so SaveSignatures takes the unknown-signer branch.
                    return SignerRole.Unknown;
            }
        }

        private static void FillIncomingDocument(IDocument inputDoc, IPackage package, DocumentInfoXml docXml, IDocument topDoc, IMessage inputMsg, ITaxDalFacade db, DocumentContentType ctype, ITaxRoute route) {
            package.NotNull("package");
            docXml.NotNull("docXml");
            inputMsg.NotNull("inputMsg");
            var fileName = docXml.File.Name;
            // A missing original file name is stored as an empty string.
            var origName = docXml.OriginalFileName ?? String.Empty;
            var cfile = package[fileName];
            inputDoc.Name = fileName;
            inputDoc.OriginalName = origName;
            inputDoc.ContentType = ctype;
            inputDoc.Direction = LANBEREL.Infrastructure.DAL.Enums.Direction.Incoming;
            // Without a top document, the route's TaxCode string is parsed as an int, so a
            // non-numeric code throws FormatException.
            inputDoc.TaxDepartmentCode = (topDoc != null) ? topDoc.TaxDepartmentCode : int.Parse(route.TaxCode);
            inputDoc.RelayTaxDepartmentCode = (topDoc != null) ? topDoc.RelayTaxDepartmentCode : 0;
            inputDoc.Viewed = false;
            inputDoc.TopDocument = topDoc;
            // Both dates get the same local time of receipt.
            inputDoc.SentReceiveDate = inputDoc.SignatureDate = DateTime.Now;
            inputDoc.IsReceived = true;
            inputDoc.IsWaiting = false;
            inputDoc.IsSynchronized = false;
            inputDoc.RelatedMessage = inputMsg;
            File2Document(db, cfile, inputDoc);
        }
    }
}
