/*
 * Five sealed processors specialise NoteOfClarificationCreateProcessor, each for one source
 * document XML model. Each supplies GetDocument, which takes the first document of a given type
 * across the exchange's transactions. Each also supplies BodyOfDocument, which fills the
 * ДанПолучДок block of the UVUTOCH note from the source model. The two Bailment classes search for
 * DocumentType.Tovtorgpr and read the date and number from СвДокПТПрКроме.СвДокПТПр.ИдентДок. The
 * three CorSeller classes search for a DocumentType given to their constructor and read from
 * СвКСчФ through With. All other constructor arguments, including the rejection reason, go
 * unchanged to the base class.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using TORDALOR.Net;
using EdoRepository = LANBEREL.Edo.Repository;
using Edo.Repository.Xml.Format.UVUTOCH;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// The generic argument fixes the model type that BodyOfDocument receives, here the
    /// DP_TOVTORGPR_1_992_01_05_01_04 file model.
    /// </summary>
    internal sealed class BailmentEx501ClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл>
    {
        public BailmentEx501ClarificationCreateProcessor(IEdoDalFacade dalFacade,
                                            IVariableResources varResources,
                                            ISerializationService serializationService,
                                            IDocumentTransformFactory docNameFactory,
                                            string rejectionReason)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        { }

        /// <summary>
        /// Replaces any ДанПолучДок already on the note. НаимДок is the source's ИдФайл, and ДатаСФ
        /// and НомСФ are the date and number from ИдентДок. Документ, СвДокПТПрКроме, СвДокПТПр and
        /// ИдентДок are dereferenced directly, so each of them must be non-null, as must the note's
        /// Документ.СвУведУточ.
        /// </summary>
        public override void BodyOfDocument(global::Edo.Repository.Xml.Format.UVUTOCH.Файл noteBody,
                                            global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл invoiceDocObjRep)
        {
            noteBody.Документ.СвУведУточ.ДанПолучДок = new global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвДокПТПрКроме.СвДокПТПр.ИдентДок.ДатаДокПТ,
                НомСФ = invoiceDocObjRep.Документ.СвДокПТПрКроме.СвДокПТПр.ИдентДок.НомДокПТ
            };
        }

        /// <summary>
        /// Searches transactions in their order, then each transaction's documents in order, and
        /// returns null when no Tovtorgpr document exists. The match is by type only, so the format
        /// version of the stored document is not checked here.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return docExchange
                .RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                .FirstOrDefault(d => d.Type == DocumentType.Tovtorgpr);
        }
    }

    /// <summary>
    /// The same as the previous class, but for the DP_TOVTORGPR_1_992_01_05_02_01 model. The lookup
    /// and the mapped fields are identical.
    /// </summary>
    internal sealed class BailmentExecutorClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01.Файл>
    {
        public BailmentExecutorClarificationCreateProcessor(IEdoDalFacade dalFacade,
                                            IVariableResources varResources,
                                            ISerializationService serializationService,
                                            IDocumentTransformFactory docNameFactory,
                                            string rejectionReason)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        { }

        /// <summary>
        /// Same mapping as the other Bailment class: ИдФайл becomes НаимДок and the date and number
        /// come from ИдентДок, with every step of that chain required to be non-null.
        /// </summary>
        public override void BodyOfDocument(global::Edo.Repository.Xml.Format.UVUTOCH.Файл noteBody,
                                            global::Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01.Файл invoiceDocObjRep)
        {
            noteBody.Документ.СвУведУточ.ДанПолучДок = new global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвДокПТПрКроме.СвДокПТПр.ИдентДок.ДатаДокПТ,
                НомСФ = invoiceDocObjRep.Документ.СвДокПТПрКроме.СвДокПТПр.ИдентДок.НомДокПТ
            };
        }

        /// <summary>
        /// Also searches for Tovtorgpr, so both Bailment classes find the same first document in an
        /// exchange.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return docExchange
                .RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                .FirstOrDefault(d => d.Type == DocumentType.Tovtorgpr);
        }
    }

    /// <summary>
    /// The document type to search for is chosen by the caller, so one class serves whatever type
    /// is passed in.
    /// </summary>
    internal sealed class CorSeller501ClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_01_03.Файл>
    {
        private DocumentType _documentType;

        public CorSeller501ClarificationCreateProcessor(IEdoDalFacade dalFacade,
                                            IVariableResources varResources,
                                            ISerializationService serializationService,
                                            IDocumentTransformFactory docNameFactory,
                                            string rejectionReason,
                                            DocumentType documentType)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        {
            _documentType = documentType;
        }

        /// <summary>
        /// Returns the first related document whose type equals the constructor's value, or null if
        /// there is none.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return docExchange
                       .RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                       .FirstOrDefault(d => d.Type == _documentType);
        }

        /// <summary>
        /// Unlike the Bailment classes, ДатаКСчФ and НомерКСчФ are read from СвКСчФ through the
        /// With extension instead of direct member access. ИдФайл still goes to НаимДок.
        /// </summary>
        public override void BodyOfDocument(global::Edo.Repository.Xml.Format.UVUTOCH.Файл noteBody, global::Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_01_03.Файл invoiceDocObjRep)
        {
            noteBody.Документ.СвУведУточ.ДанПолучДок = new global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.ДатаКСчФ),
                НомСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.НомерКСчФ)
            };
        }
    }

    /// <summary>
    /// The same pattern as CorSeller501ClarificationCreateProcessor, bound to the
    /// ON_NKORSCHFDOPPR_1_996_03_05_01_02 model.
    /// </summary>
    internal sealed class CorSeller736ClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02.Файл>
    {
        private DocumentType _documentType;

        public CorSeller736ClarificationCreateProcessor(IEdoDalFacade dalFacade,
                                            IVariableResources varResources,
                                            ISerializationService serializationService,
                                            IDocumentTransformFactory docNameFactory,
                                            string rejectionReason,
                                            DocumentType documentType)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        {
            _documentType = documentType;
        }

        /// <summary>
        /// The type comes from the constructor; the first match across all transactions is
        /// returned, or null.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return docExchange
                       .RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                       .FirstOrDefault(d => d.Type == _documentType);
        }

        /// <summary>
        /// The same three fields as the other CorSeller classes, taken from this model's СвКСчФ
        /// through With.
        /// </summary>
        public override void BodyOfDocument(global::Edo.Repository.Xml.Format.UVUTOCH.Файл noteBody, global::Edo.Repository.Xml.Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02.Файл invoiceDocObjRep)
        {
            noteBody.Документ.СвУведУточ.ДанПолучДок = new global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.ДатаКСчФ),
                НомСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.НомерКСчФ)
            };
        }
    }

    /// <summary>
    /// The third CorSeller variant, bound to the ON_KORSCHFDOPPR_1_996_01_05_02_01 model, with the
    /// type to search for again supplied by the caller.
    /// </summary>
    internal sealed class CorSellerNoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_02_01.Файл>
    {
        private DocumentType _documentType;

        public CorSellerNoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade,
                                            IVariableResources varResources,
                                            ISerializationService serializationService,
                                            IDocumentTransformFactory docNameFactory,
                                            string rejectionReason,
                                            DocumentType documentType)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        {
            _documentType = documentType;
        }

        /// <summary>
        /// Same lookup rule: first document of _documentType in transaction order, or null.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return docExchange
                       .RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                       .FirstOrDefault(d => d.Type == _documentType);
        }

        /// <summary>
        /// Maps ИдФайл, ДатаКСчФ and НомерКСчФ into a new ДанПолучДок, replacing any value already
        /// on the note.
        /// </summary>
        public override void BodyOfDocument(global::Edo.Repository.Xml.Format.UVUTOCH.Файл noteBody, global::Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_02_01.Файл invoiceDocObjRep)
        {
            noteBody.Документ.СвУведУточ.ДанПолучДок = new global::Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.ДатаКСчФ),
                НомСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.НомерКСчФ)
            };
        }
    }

}
