/*
 * Makes copies of each document in the input sequence. Each copy is created through the document
 * repository's builder and gets the source's name, original name, description, type, viewed flag,
 * connection, contracting party, content bytes, attachments, traceable and marking flags, and
 * number and date. The creation time is set to the current UTC time instead of being copied.
 * InnerRun fills a fresh list that ClonedDocuments exposes afterwards. If anything throws, the
 * error is reported and the activity is marked halted, and the list keeps only the copies made
 * before the failure.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document
{
    internal class CopyDocumentsActivity : LANBEREL.Repository.Activities.Activity, ICopyDocumentsActivity
    {
        private readonly IEnumerable<IDocument> _toCopy;
        private readonly IEdoDalFacade _dalFacade;
        /// <summary>
        /// Stays null until InnerRun has run, so ClonedDocuments returns null before that.
        /// </summary>
        private List<IDocument> _cloned;

        public CopyDocumentsActivity(IEnumerable<IDocument> toCopy, IEdoDalFacade dalFacade)
        {
            _toCopy = toCopy;
            _dalFacade = dalFacade;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // A new list is created on each run, so running the activity again does not add to
                // the copies from an earlier run.
                _cloned = new List<IDocument>();
                foreach (var document in _toCopy)
                {
                    var cDoc = CreateDoc(document);

                    _cloned.Add(cDoc);
                }
            }
            catch (Exception e)
            {
                progress.ReportError(e);
                // Flags the base activity as halted, so a caller can tell a failed copy from one
                // that finished.
                IsHalted = true;
            }
        }

        private IDocument CreateDoc(IDocument item)
        {
            // The fourth argument is the current UTC time, not the source's time, so a copy always
            // looks newly created.
            var doc = _dalFacade.Repositories.DocumentRepository.CreateNew().Configure(item.Name, item.OriginalName, item.Description, DateTime.UtcNow,
                                            item.Type, item.IsViewed)
                .AssociateWithConnection(item.Connection)
                .AssociateWithContractingParty(item.AssociateContractingParty)
                .Done();
            // Content is cleared before writing so the copied bytes become the document's whole
            // content.
            doc.ClearContent();
            doc.Content.WriteData(item.Content.ReadAllBytes());

            foreach (var attachment in item.Attachments)
            {
                // Each attachment is recreated on the copy with a fresh UTC time, and its status,
                // flags, number, date and content are then copied over.
                var att = doc.AddAttachment(attachment.Name, attachment.OriginalName, attachment.Description, DateTime.UtcNow, false);
                att.AttachmentStatus = attachment.AttachmentStatus;
                att.IsMarking = attachment.IsMarking;
                att.DocDate = attachment.DocDate;
                att.DocNumber = attachment.DocNumber;
                att.IsTraceable = attachment.IsTraceable;
                att.ClearContent();
                att.Content.WriteData(attachment.Content.ReadAllBytes());
            }
            // These document-level fields are set only after the attachments have been copied.
            doc.IsTraceable = item.IsTraceable;
            doc.IsMarking = item.IsMarking;
            doc.DocNumber = item.DocNumber;
            doc.DocDate = item.DocDate;
            return doc;
        }

        public IEnumerable<IDocument> ClonedDocuments
        {
            get { return _cloned; }
        }
    }
}
