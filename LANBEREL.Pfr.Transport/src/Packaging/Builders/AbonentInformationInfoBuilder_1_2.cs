/*
 * Builds the description document for version 1.2 abonent-information packages and adds it to the
 * package as a special file. AddSpecialDocuments sorts the package's primary files into two lists:
 * abonent-information documents and their attachments. It writes those lists as XML into a memory
 * stream. It then passes that stream to the inherited AddDocument, which zips and encrypts it for
 * the recipient thumbprint. It returns the single resulting file.
 */
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.StreamExtensions;
using System;
using System.IO;
using LANBEREL.Pfr.Repository.Extensions;
using System.Collections.Generic;
using LANBEREL.Pfr.Repository;
using LANBEREL.Utility.Extensions.DateTimeExtensions;


namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    public class AbonentInformationInfoBuilder_1_2 : AbonentInformationInfoBuilder
    {
        public AbonentInformationInfoBuilder_1_2(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole, short? pfrTimeZone, ICryptoService cryptoService, string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        {
        }

        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_2; }
        }

        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, PFRLetterKind category)
        {
            // The description is stamped with the current time shifted to the PFR time zone and
            // with the sender identifier.
            var descriptionXml = new DocumentsDescriptionXML_1_2(CurrentPFRTime, this.SenderID);

            foreach (var packFile in _package.GetPrimaryFiles())
            {
                // Abonent-information types are tested first, so a file matching that test never
                // reaches the attachment branch. Files matching neither test are left out of the
                // description.
                if (packFile.DocumentType.IsAbonentInformationDocument())
                {
                    descriptionXml.Packs.Add(new PackItemXml(packFile.ID, packFile.OriginalName));
                }
                else if (packFile.DocumentType == DocumentType.AbonentInformationAttachment)
                {
                    descriptionXml.AttachmentDescriptions.Add(new PackItemXml(packFile.ID, packFile.OriginalName));
                }
            }
            // When the static NoEmptyTag switch is on, a null list drops the empty attachments tag
            // instead of writing it.
            if (descriptionXml.AttachmentDescriptions.Count == 0 && NoEmptyTag)
                descriptionXml.AttachmentDescriptions = null;
            PackageFile firstAttachment;
            using (var ms = new MemoryStream())
            {
                descriptionXml.Save(ms);
                // Save leaves the position at the end of the written XML, so the stream is rewound
                // before AddDocument reads it.
                ms.Seek(0, SeekOrigin.Begin);

                // The stream is not closed here because the using block disposes it. Zip and
                // encrypt are both true, and the original file name is empty.
                firstAttachment = AddDocument(ms, false, string.Empty, ContentType.Xml, DocumentType.Description, PFRDocumentType.None, true, true, recepientThumbprint);
            }

            // The flag is set on the returned file after AddDocument has already added it to the
            // package.
            firstAttachment.IsSpecialFile = true;

            var result = new List<PackageFile> { firstAttachment };

            return result;
        }
    }
}
