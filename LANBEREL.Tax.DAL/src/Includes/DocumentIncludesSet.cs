/*
 * Builds the named include objects that tell the repository layer which parts of a document entity
 * to bring along. Each property returns a new DecoratorInclude subclass, whose Configurate
 * registers a selector on the inherited _include through With. Some selectors only name a
 * navigation property. Others are lambdas that walk collections and set each stream's Position to
 * 0, returning a value. IncludeSendData combines several of these getters into one chain.
 */
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Each getter returns a new include object, so callers may chain them freely.
    /// </summary>
    class DocumentIncludesSet : IDocumentIncludesSet
    {
        /// <summary>
        /// Uses the generic content include shared with the message and transfer sets, rather than
        /// a document-specific class.
        /// </summary>
        public IInclude<IDocument> IncludeContent { get { return new IncludeContent<IDocument>(); } }

        /// <summary>
        /// Only selects the Attachments collection; use LoadAttachmentsContent when the attachment
        /// streams must also be rewound.
        /// </summary>
        public IInclude<IDocument> LoadAttachments
        {
            get { return new DocumentLoadAttachments(); }
        }

        public IInclude<IDocument> IncludeTax { get { return new DocumentIncludeTax(); } }

        public IInclude<IDocument> IncludeRoute
        {
            get { return new DocumentIncludeRoute(); }
        }

        public IInclude<IDocument> IncludeSignatures { get { return new DocumentIncludeSignatures(); } }

        /// <summary>
        /// Unlike IncludeSignatures, this goes through DocumentLoadSignatures, which also rewinds
        /// every signature's Content stream.
        /// </summary>
        public IInclude<IDocument> LoadSignatures
        {
            get { return new DocumentLoadSignatures(); }
        }

        public IInclude<IDocument> IncludeHistory
        {
            get { return new DocumentIncludeHistory(); }
        }

        public IInclude<IDocument> IncludeReportingData
        {
            get { return new DocumentIncludeReportingData(); }
        }

        /// <summary>
        /// Includes the related message without touching its streams; LoadMessage is the variant
        /// that rewinds them.
        /// </summary>
        public IInclude<IDocument> IncludeRelatedMessage { get { return new DocumentIncludeMessage(); } }

        public IInclude<IDocument> IncludeSendData
        {
            // Each call builds five fresh include objects through the other getters. The chain
            // uses IncludeSignatures rather than LoadSignatures, so signature streams are not
            // rewound by it.
            get
            {
                // Everything needed to send a document: content, attachments, signatures, tax and
                // route.
                return IncludeContent.With(LoadAttachments).With(IncludeSignatures).With(IncludeTax)
                    .With(IncludeRoute);
            }
        }

        public IInclude<IDocument> IncludeProcuration
        {
            get
            {
                return new DocumentIncludeProcuration();
            }
        }

        /// <summary>
        /// Includes related documents only; LoadRelatedDocuments also reaches into each one's
        /// content, tax, history and signatures.
        /// </summary>
        public IInclude<IDocument> IncludeRelatedDocuments { get { return new DocumentIncludeRelatedDocuments(); } }

        public IInclude<IDocument> LoadRelatedDocuments
        {
            get { return new DocumentLoadRelatedDocuments(); }
        }

        public IInclude<IDocument> LoadMessage
        {
            get { return new DocumentLoadMessage(); }
        }

        public IInclude<IDocument> LoadAttachmentsContent
        {
            get { return new DocumentLoadAttachmentsContent(); }
        }

        public IInclude<IDocument> LoadAsAttachProperties
        {
            get { return new DocumentLoadAsAttachProperties(); }
        }
    }

    class DocumentIncludeProcuration : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            // The procuration stream is only selected here and not rewound; LoadRelatedDocuments
            // resets it for related documents only.
            _include.With(e => e.ProcurationContent);
        }
    }

    class DocumentIncludeTax : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(e => e.Tax);
        }
    }

    class DocumentLoadAsAttachProperties : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o => o.AsAttachProperties);
        }
    }

    class DocumentLoadAttachmentsContent : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            // Touching Attachments loads them, and each content stream is rewound for reading from
            // the start. The returned value is not used.
            _include.With(o =>
            {
                foreach (var attachment in o.Attachments)
                {
                    attachment.Content.Position = 0;
                }
                return 0;
            });
        }
    }

    class DocumentLoadAttachments : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o => o.Attachments);
        }
    }

    class DocumentLoadMessage : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
            {
                // Related message is optional; both of its streams are rewound only when it is
                // present.
                if(o.RelatedMessage != null) {
                    o.RelatedMessage.Content.Position = 0;
                    o.RelatedMessage.ArchivedContent.Position = 0;
                }
                // Returns the document itself rather than a navigation property, so the effect of
                // this selector lies in the property reads and stream resets above.
                return o;
            });
        }
    }

    class DocumentLoadRelatedDocuments : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
            {
                // Touching each related document's content, tax, history and signatures loads
                // them; streams are rewound so readers start at position 0.
                foreach (var rd in o.RelatedDocuments)
                {
                    // Covers the content and procuration streams of the related document. For
                    // example, a related document with two signatures gets four stream resets when
                    // it has no related message and six when it has one.
                    rd.Content.Position = 0;
                    rd.ProcurationContent.Position = 0;
                    if(rd.RelatedMessage != null) {
                        rd.RelatedMessage.Content.Position = 0;
                        rd.RelatedMessage.ArchivedContent.Position = 0;
                    }
                    // Read only to force loading; the locals are not used.
                    var tax = rd.Tax;
                    var hist = rd.HistoryRecords;
                    // Signatures are enumerated after tax and history have been read, and each
                    // signature's Content is rewound.
                    foreach (var s in rd.Signatures)
                    {
                        s.Content.Position = 0;
                    }
                }
                return o;
            });
        }
    }

    class DocumentLoadSignatures : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
            {
                // Rewinds every signature stream before returning the collection.
                foreach (var signature in o.Signatures)
                {
                    signature.Content.Position = 0;
                }
                return o.Signatures;
            });
        }
    }
}
