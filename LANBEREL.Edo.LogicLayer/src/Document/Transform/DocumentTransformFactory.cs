/*
 * Builds a chain of transforms for one stored document, picking each step from the document type,
 * the form code and the format version. ForDocument selects the document and empties the step
 * queue. ForVersion, ForKnd and GetSellerDocFromAnswer set the values the step methods read.
 * UpdateName, UpdateBody, UpdateBodyFromParamsCatalog and GenerateEmpty each look up one transform
 * and queue it, and GetResult links the queue into a single transform. A type with no matching
 * case adds no step and raises no error. All of this state lives in instance fields that persist
 * between calls, and ForDocument resets only the queue.
 */
using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure.Interfaces;
using ФайлДОП20121217PRIN = Edo.Repository.Xml.Format.DP_PRIRASXPRIN_1_994_01_05_01_02.Файл;
using ФайлДОПП2DOP = Edo.Repository.Xml.Format.DP_PRIRASXDOP_1_994_02_05_01_01.Файл;
using ФайлJobFlowExecutor501 = Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_01_02.Файл;
using ФайлJobFlowExecutor502 = Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_02_01.Файл;
using ФайлRezRuzak502 = Edo.Repository.Xml.Format.DP_REZRUZAK_1_990_02_05_02_01.Файл;
using ФайлInvoiceCustomer = Edo.Repository.Xml.Format.DP_TOVTORGPOK_1_992_02_05_02_01.Файл;
using ФайлDopProductInfo5 = Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04.Файл;
using ФайлInvoice502 = Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01.Файл;
using ФайлAnnulmentInvoice = Edo.Repository.Xml.Format.LETTER.Файл;
using ФайлПрКорСчФ2 = Edo.Repository.Xml.Format.ON_KORSCHFDOPPOK_1_996_02_05_02_01.Файл;
using ФайлПрКорСчФ1 = Edo.Repository.Xml.Format.ON_KORSCHFDOPPR_1_996_01_05_02_01.Файл;
using ФайлКомИнф = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл;
using ФайлКомИнф502 = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.Файл;
using ФайлКНП = Edo.Repository.Xml.Format.ON_NKORSCHFDOPPOK_1_996_04_05_01_01.Файл;
using ФайлКПО1115133 = Edo.Repository.Xml.Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02.Файл;
using ФайлUPDCustomer1115131 = Edo.Repository.Xml.Format.ON_NSCHFDOPPOK_1_997_02_05_01_01.Файл;
using ФайлProductChange1Seller = Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03.Файл;
using ФайлUPDCustomer501 = Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_01_05.Файл;
using ФайлUPDCustomer502 = Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_02_01.Файл;
using ФайлUPDSeller501 = Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05.Файл;
using ФайлUPDSeller502 = Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_02_01.Файл;
using ФайлУПД = Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.Файл;
using ФайлУПД502 = Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01.Файл;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.NameCreators;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    /// <summary>Фабрика, служит для получения экземпляра <see cref="ITransform{TTransformable}"/>  </summary>
    public class DocumentTransformFactory : IDocumentTransformFactory, IConfiguriedDocTransformFactory
    {
        /// <summary>
        /// Passed unchanged into every body transform and every GenerateEmpty step this factory
        /// creates.
        /// </summary>
        private ISerializationService _serializationService;
        /// <summary>
        /// Given to the body transforms that take settings. The letter and note transforms are
        /// built without it.
        /// </summary>
        private IEdoSettingsService _settingService;
        /// <summary>
        /// Steps queued by UpdateName, UpdateBody, UpdateBodyFromParamsCatalog and GenerateEmpty,
        /// in call order; GetResult chains them in that same order and then empties the queue.
        /// </summary>
        private Queue<ITransform<Edo.DAL.Entities.IDocument>> _transforms;
        /// <summary>
        /// Set by ForDocument; UpdateName, UpdateBody, UpdateBodyFromParamsCatalog and
        /// GenerateEmpty read its Type, so ForDocument must be called before any of them.
        /// </summary>
        private Edo.DAL.Entities.IDocument _documentForTransform;
        /// <summary>
        /// Handed to every body transform this factory builds. It is not given to name creators or
        /// to GenerateEmpty steps.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Only the exact value 5.02m selects the 5.02 classes; null and every other value fall
        /// through to the older format classes.
        /// </summary>
        private decimal? _version;
        /// <summary>
        /// Form code compared as an exact string; null or an unknown code takes the default branch
        /// of each switch.
        /// </summary>
        private string _knd;
        /// <summary>
        /// Handed to the customer-side and answer transforms; it stays null until
        /// GetSellerDocFromAnswer is called, and ForDocument does not reset it.
        /// </summary>
        private LANBEREL.Edo.DAL.Entities.IDocument _sellerDocumentFromAnswer;

        /// <summary>
        /// No argument is checked here. A null is stored as given and handed to the transforms
        /// created later.
        /// </summary>
        public DocumentTransformFactory(ISerializationService serialSvc, IEdoSettingsService settingService, IVariableResources varResources)
        {
            _serializationService = serialSvc;
            _settingService = settingService;
            // Created once and reused for the life of the factory. ForDocument and GetResult clear
            // it instead of replacing it.
            _transforms = new Queue<ITransform<Edo.DAL.Entities.IDocument>>();
            _varResources = varResources;
        }

        /// <summary>
        /// Starts a new configuration by dropping any queued steps; version, form code and seller
        /// document from an earlier call are kept.
        /// </summary>
        public IConfiguriedDocTransformFactory ForDocument(Edo.DAL.Entities.IDocument doc)
        {
            // Not checked for null. A null document is accepted here and only fails in the next
            // step method that reads its Type.
            _documentForTransform = doc;
            // Drops any steps from an earlier configuration that never reached GetResult, so they
            // cannot leak into this document's chain.
            _transforms.Clear();
            // Returns this same instance, so every fluent call changes one shared object. Two
            // chains cannot be configured at the same time on one factory.
            return this;
        }

        /// <summary>
        /// Keeps the previous value until the next call, because ForDocument does not reset it.
        /// </summary>
        public IDocumentTransformFactory ForVersion(decimal? version)
        {
            // Any value is accepted. Decimal equality compares numeric value, so 5.020m also
            // selects the 5.02 classes, while 5.01m, 6m or null select the older ones.
            _version = version;
            return this;
        }

        /// <summary>
        /// Keeps the previous value until the next call, because ForDocument does not reset it.
        /// </summary>
        public IDocumentTransformFactory ForKnd(string knd)
        {
            // Matched later by exact string comparison in the switches. A value such as "1115125 "
            // with a trailing space falls to each default branch.
            _knd = knd;
            return this;
        }


        /// <summary>
        /// Returns null for types with no name creator; UpdateName then queues nothing.
        /// </summary>
        private IFormNameCreator GetNameCreator(DocumentType docType)
        {
            // Looks up a creator by document type, then in some arms by form code.
            // CorrectionCommercialInvoice and both UPD_1175014/UPD_1175015 cases share nothing
            // here beyond their own arms, and any type not listed reaches the default.
            switch (docType)
            {
                case DocumentType.UPD_1175014_501:
                    {
                        return new NameCreator1175014_501();
                    }
                case DocumentType.UPD_1175015_501:
                    {
                        return new NameCreator1175015_501();
                    }
                // For this type the name creator depends only on the form code. GetBodyTransform
                // and GetEmptyTransform pick its classes by version alone.
                case DocumentType.CommercialInvoice:
                    {
                        // Only 1115131 and 1115125 get UPD seller name creators here; any other
                        // form code, including null, gets the generic EDO name creator.
                        switch (_knd)
                        {
                            case "1115131":
                                {
                                    return new UPDSeller1115131NameCreator();
                                }
                            case "1115125":
                                {
                                    return new UPDSellerNameCreator();
                                }
                        }
                        return new EDONameCreator();
                    }
                case DocumentType.NoteConfirm:
                    {
                        return new NoteConfirmNameCreator();
                    }
                case DocumentType.NoteOfClarification:
                    {
                        return new NoteOfClarificationNameCreator();
                    }
                // Both letter types share this creator. They also share LetterTransform and the
                // same empty file type.
                case DocumentType.Letter:
                case DocumentType.LetterAnnulmentInvoice:
                    {
                        return new LetterNameCreator();
                    }
                case DocumentType.NoteSignReject:
                    {
                        return new NoteSignRejectNameCreator();
                    }
                case DocumentType.NoteSignAccept:
                    {
                        return new NoteSignAcceptNameCreator();
                    }
                case DocumentType.UniversalCorrectionDocument:
                case DocumentType.SellerCorrectionDocument:
                    {
                        // Only form code 1115133 switches to its own name creator; every other
                        // code uses the universal correction one.
                        if (_knd == "1115133")
                        {
                            return new _1115133NameCreator();
                        }
                        return new UniversalCorrectionDocNameCreator();
                    }
                case DocumentType.UniversalUPDCorrectionDocument:
                case DocumentType.SellerUPDCorrectionDocument:
                    {
                        // Only form code 1115134 switches to its own name creator; every other
                        // code uses the custom correction one.
                        if (_knd == "1115134")
                        {
                            return new UniversalCorrectionDocCustomNameCreator768();
                        }
                        return new UniversalCorrectionDocCustomNameCreator();
                    }
                // The name creator keys on 1115131, while body and empty selection key on 1115125.
                // For "1115125" this gives UPDSellerNameCreator with UPDSellerTransform or
                // UPDSellerTransform502. For "1115131" it gives UPDSeller1115131NameCreator with
                // UPDSellerTransform1115131.
                case DocumentType.UPD:
                case DocumentType.UPDSeller:
                    {
                        // Any form code other than 1115131, including null, falls to the UPD
                        // seller creator for 1115125.
                        switch (_knd)
                        {
                            case "1115131":
                                {
                                    return new UPDSeller1115131NameCreator();
                                }
                            default:
                                {
                                    return new UPDSellerNameCreator();
                                }
                        }
                    }
                // The name creator keys on 1115132, while GetCustomerTransform and
                // GetEmptyTransform key on 1115126. For "1115126" this gives
                // UPDCustomerNameCreator with UPDCustomerTransform or UPDCustomerTransform502. For
                // "1115132" it gives UPDCustomer1115132NameCreator with
                // UPDCustomerTransform1115131.
                case DocumentType.UPDCustomer:
                case DocumentType.Acceptance:
                    {
                        // Any form code other than 1115132, including null, falls to the default
                        // customer name creator.
                        switch (_knd)
                        {
                            case "1115132":
                                {
                                    return new UPDCustomer1115132NameCreator();
                                }
                            default:
                                {
                                    return new UPDCustomerNameCreator();
                                }
                        }
                    }
                case DocumentType.JobFlowExecutor:
                    {
                        return new JobFlowExecutorNameCreator();
                    }
                case DocumentType.JobFlow:
                    {
                        return new JobFlowNameCreator();
                    }
                // LetterCancel has a name creator only. Neither GetBodyTransform nor
                // GetEmptyTransform has a case for it, so UpdateBody and GenerateEmpty queue
                // nothing for such a document.
                case DocumentType.LetterCancel:
                    {
                        return new CancellationNameCreator();
                    }
                case DocumentType.InvoiceSeller:
                    {
                        return new InvoiceSellerNameCreator();
                    }
                case DocumentType.InvoiceCustomer:
                    {
                        return new InvoiceCustomerNameCreator();
                    }
                // Reached by CorrectionCommercialInvoice and any other unlisted type.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Picks a body transform by type, form code and version; returns null for types it does
        /// not handle, and UpdateBody then queues nothing.
        /// </summary>
        private ITransform<Edo.DAL.Entities.IDocument> GetBodyTransform(DocumentType docType,
                                                                UpdateDocBodyMode updateMode)
        {
            // Each arm builds a new transform instance on every call, so queued steps never share
            // a transform object.
            switch (docType)
            {
                case DocumentType.UPD_1175014_501:
                    {
                        return new UPD1175014_501BodyTransform(_serializationService, updateMode, _settingService, _varResources);
                    }
                // Unlike the UPD_1175014_501 arm, this transform also receives the seller
                // document, which may still be null.
                case DocumentType.UPD_1175015_501:
                    {
                        return new UPD1175015_501BodyTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                case DocumentType.CorrectionCommercialInvoice:
                    {
                        // The null check is redundant, since a lifted comparison with null is
                        // false, but it makes the null case explicit.
                        if (_version != null && _version == 5.02m)
                        {
                            return new CorrectiveComercialInvoiceTransform502(_serializationService, updateMode, _settingService, _varResources);
                        }
                        return new CorrectiveComercialInvoiceTransform(_serializationService, updateMode, _settingService, _varResources);
                    }
                // The form code plays no part for this type. Only the version picks between the
                // two classes.
                case DocumentType.CommercialInvoice:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new ComercialInvoicesTransform502(_serializationService, updateMode, _settingService, _varResources);
                        }
                        return new ComercialInvoicesTransform(_serializationService, updateMode, _settingService, _varResources);
                    }
                // Letter transforms take no settings service, version or form code, so both letter
                // types always get the same class.
                case DocumentType.LetterAnnulmentInvoice:
                case DocumentType.Letter:
                    {
                        return new LetterTransform(_serializationService, updateMode, _varResources);
                    }
                // Each note type maps to exactly one transform class, with no form code or version
                // check.
                case DocumentType.NoteConfirm:
                    {
                        return new NoteConfirmTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteOfClarification:
                    {
                        return new NoteOfClarificationTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteSignReject:
                    {
                        return new NoteSignRejectTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteSignAccept:
                    {
                        return new NoteSignAcceptTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.UniversalCorrectionDocument:
                case DocumentType.SellerCorrectionDocument:
                    {
                        return new UniversalCorrectionDocTransform(_serializationService, updateMode, _settingService, _varResources);
                    }
                case DocumentType.UniversalUPDCorrectionDocument:
                case DocumentType.SellerUPDCorrectionDocument:
                    {
                        return new UniversalCorrectionDocCustomTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                case DocumentType.UPD:
                case DocumentType.UPDSeller:
                    {
                        // Only 1115125 looks at the version; any other code, including null, gets
                        // the 1115131 transform.
                        switch (_knd)
                        {
                            case "1115125":
                                {
                                    if (_version != null && _version == 5.02m)
                                    {
                                        return new UPDSellerTransform502(_serializationService, updateMode, _settingService, _varResources);
                                    }
                                    return new UPDSellerTransform(_serializationService, updateMode, _settingService, _varResources);
                                }
                            default:
                                {
                                    return new UPDSellerTransform1115131(_serializationService, updateMode, _settingService, _varResources);
                                }
                        }
                    }
                // Acceptance is treated exactly like UPDCustomer, and both go through the shared
                // customer selection.
                case DocumentType.UPDCustomer:
                case DocumentType.Acceptance:
                    {
                        return GetCustomerTransform(updateMode);
                    }
                case DocumentType.InvoiceSeller:
                    {
                        // Here the unsuffixed class is the 5.02 one and the 501 class is the
                        // fallback, the reverse of the naming used for the other types.
                        if (_version != null && _version == 5.02m)
                        {
                            return new InvoiceSellerTransform(_serializationService, updateMode, _settingService, _varResources);
                        }
                        return new InvoiceSellerTransform501(_serializationService, updateMode, _settingService, _varResources);
                    }
                // One class for every version and form code. It is built with the seller document
                // captured at this moment.
                case DocumentType.InvoiceCustomer:
                    {
                        return new InvoiceCustomerTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                // As with InvoiceSeller, the unsuffixed class is the one chosen for 5.02 and the
                // 501 class is the fallback.
                case DocumentType.JobFlowExecutor:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new JobFlowExecutorTransform(_serializationService, updateMode, _settingService, _varResources);
                        }
                        return new JobFlowExecutorTransform501(_serializationService, updateMode, _settingService, _varResources);
                    }
                // One class regardless of version. It receives the seller document, so
                // GetSellerDocFromAnswer must come first for it to be set.
                case DocumentType.JobFlow:
                    {
                        return new JobFlowTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                // Reached by LetterCancel and any other type without a body transform.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Chooses the generated XML root type from type, form code and version; for example
        /// UPDSeller with form code 1115125 and version 5.02 produces the seller 5.02 file, and
        /// with version 5.01 or null the 5.01 file.
        /// </summary>
        private ITransform<Edo.DAL.Entities.IDocument> GetEmptyTransform(DocumentType docType)
        {
            // Every arm builds a GenerateEmpty step with only the serialization service. The type
            // argument, one of the aliased root classes, decides which empty XML structure is
            // produced.
            switch (docType)
            {
                case DocumentType.UPD_1175014_501:
                    {
                        return new GenerateEmpty<ФайлДОП20121217PRIN>(_serializationService);
                    }
                case DocumentType.UPD_1175015_501:
                    {
                        return new GenerateEmpty<ФайлДОПП2DOP>(_serializationService);
                    }
                // The form code is ignored here. Version 5.02 gives the 5.02 root class, and
                // anything else gives the older one.
                case DocumentType.CommercialInvoice:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new GenerateEmpty<ФайлУПД502>(_serializationService);
                        }
                        return new GenerateEmpty<ФайлУПД>(_serializationService);
                    }
                case DocumentType.CorrectionCommercialInvoice:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new GenerateEmpty<ФайлКомИнф502>(_serializationService);
                        }
                        return new GenerateEmpty<ФайлКомИнф>(_serializationService);
                    }
                // Both letter types produce the same root class.
                case DocumentType.LetterAnnulmentInvoice:
                case DocumentType.Letter:
                    {
                        return new GenerateEmpty<ФайлAnnulmentInvoice>(_serializationService);
                    }
                // Selected by form code only. "1115133" gets its own root class, and every other
                // code, with any version, gets the default correction class.
                case DocumentType.UniversalCorrectionDocument:
                case DocumentType.SellerCorrectionDocument:
                    {
                        switch (_knd)
                        {
                            case "1115133":
                                {
                                    return new GenerateEmpty<ФайлКПО1115133>(_serializationService);
                                }
                            default:
                                {
                                    return new GenerateEmpty<ФайлПрКорСчФ1>(_serializationService);
                                }
                        }
                    }
                // Selected by form code only. "1115134" gets its own root class, and every other
                // code, with any version, gets the default class.
                case DocumentType.UniversalUPDCorrectionDocument:
                case DocumentType.SellerUPDCorrectionDocument:
                    {
                        switch (_knd)
                        {
                            case "1115134":
                                {
                                    return new GenerateEmpty<ФайлКНП>(_serializationService);
                                }
                            default:
                                {
                                    return new GenerateEmpty<ФайлПрКорСчФ2>(_serializationService);
                                }
                        }
                    }
                case DocumentType.UPD:
                case DocumentType.UPDSeller:
                    {
                        switch (_knd)
                        {
                            case "1115125":
                                {
                                    if (_version != null && _version == 5.02m)
                                    {
                                        return new GenerateEmpty<ФайлUPDSeller502>(_serializationService);
                                    }
                                    return new GenerateEmpty<ФайлUPDSeller501>(_serializationService);
                                }
                            default:
                                {
                                    return new GenerateEmpty<ФайлProductChange1Seller>(_serializationService);
                                }
                        }
                    }
                // Only "1115126" consults the version, choosing between the 5.02 and 5.01 customer
                // files. Any other code, including null, gets the 1115131 customer file.
                case DocumentType.UPDCustomer:
                case DocumentType.Acceptance:
                    {
                        switch (_knd)
                        {
                            case "1115126":
                                {
                                    if (_version != null && _version == 5.02m)
                                    {
                                        return new GenerateEmpty<ФайлUPDCustomer502>(_serializationService);
                                    }
                                    return new GenerateEmpty<ФайлUPDCustomer501>(_serializationService);
                                }
                            default:
                                {
                                    return new GenerateEmpty<ФайлUPDCustomer1115131>(_serializationService);
                                }
                        }
                    }
                // Version 5.02 gives the 5.02 invoice file, and any other value gives the older
                // file type.
                case DocumentType.InvoiceSeller:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new GenerateEmpty<ФайлInvoice502>(_serializationService);
                        }
                        return new GenerateEmpty<ФайлDopProductInfo5>(_serializationService);
                    }
                // One root class for every version and form code.
                case DocumentType.InvoiceCustomer:
                    {
                        return new GenerateEmpty<ФайлInvoiceCustomer>(_serializationService);
                    }
                case DocumentType.JobFlowExecutor:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new GenerateEmpty<ФайлJobFlowExecutor502>(_serializationService);
                        }
                        return new GenerateEmpty<ФайлJobFlowExecutor501>(_serializationService);
                    }
                // JobFlow always gets the 5.02 file type, whatever the version.
                case DocumentType.JobFlow:
                    {
                        return new GenerateEmpty<ФайлRezRuzak502>(_serializationService);
                    }
                // The note types and LetterCancel reach here, so GenerateEmpty queues nothing for
                // them.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Throws NullReferenceException if ForDocument was not called first.
        /// </summary>
        public IConfiguriedDocTransformFactory UpdateName(Dictionary<FormNameCreateParams, object> nameParams)
        {
            // Each call queues another rename step, so calling UpdateName twice gives a chain with
            // two rename steps.
            var nameCreator = GetNameCreator(_documentForTransform.Type);
            // A missing creator is skipped without an error. The returned factory looks the same,
            // so the caller cannot tell from it whether a step was added.
            if (nameCreator.IsNotNull())
            {
                _transforms.Enqueue(new DocumentRenameTransform(nameCreator, nameParams));
            }
            return this;
        }

        /// <summary>
        /// Like UpdateName, this needs ForDocument first, or reading Type from the null document
        /// throws.
        /// </summary>
        public IConfiguriedDocTransformFactory UpdateBody(UpdateDocBodyMode updateMode)
        {
            // The transform is chosen and built now from the current version, form code and seller
            // document. A later ForVersion, ForKnd or GetSellerDocFromAnswer call does not change
            // a step already queued.
            var bodyTransform = GetBodyTransform(_documentForTransform.Type, updateMode);
            if (bodyTransform.IsNotNull())
            {
                _transforms.Enqueue(bodyTransform);
            }
            return this;
        }

        /// <summary>
        /// Independent of UpdateBody. Calling both queues two body steps, which then run in the
        /// order they were queued.
        /// </summary>
        public IConfiguriedDocTransformFactory UpdateBodyFromParamsCatalog(UpdateDocBodyMode updateMode,
                                                                           IParamsCatalog<object>
                                                                               formParamsCatalog)
        {
            // Same precondition as UpdateBody: a null document left by ForDocument throws here.
            var bodyTransform = GetBodyTransformFromParamCatalog(_documentForTransform.Type, updateMode,
                                                    formParamsCatalog);
            if (bodyTransform.IsNotNull())
            {
                _transforms.Enqueue(bodyTransform);
            }
            return this;
        }

        /// <summary>
        /// Mirrors GetBodyTransform, but hands formParamsCatalog only to the transforms whose
        /// constructors take it; the rest, including UPD_1175015_501 and the customer types, take
        /// the seller document instead.
        /// </summary>
        private ITransform<Edo.DAL.Entities.IDocument> GetBodyTransformFromParamCatalog(DocumentType docType,
                                                                                UpdateDocBodyMode updateMode,
                                                                                IParamsCatalog<object>
                                                                                    formParamsCatalog)
        {
            // Same type cases as GetBodyTransform, so the types with no body transform there also
            // get null here.
            switch (docType)
            {
                // Unlike GetBodyTransform, this arm passes the catalog in place of nothing.
                case DocumentType.UPD_1175014_501:
                    {
                        return new UPD1175014_501BodyTransform(_serializationService, updateMode, _settingService,
                                                               _varResources, formParamsCatalog);
                    }
                case DocumentType.UPD_1175015_501:
                    {
                        return new UPD1175015_501BodyTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                // The catalog is not passed to either correction invoice class, so the result
                // matches GetBodyTransform.
                case DocumentType.CorrectionCommercialInvoice:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new CorrectiveComercialInvoiceTransform502(_serializationService, updateMode, _settingService,
                                                    _varResources);
                        }
                        return new CorrectiveComercialInvoiceTransform(_serializationService, updateMode, _settingService,
                                                _varResources);
                    }
                // The catalog is not passed to either commercial invoice class, so the result
                // matches GetBodyTransform.
                case DocumentType.CommercialInvoice:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new ComercialInvoicesTransform502(_serializationService, updateMode, _settingService,
                                                                     _varResources);
                        }
                        return new ComercialInvoicesTransform(_serializationService, updateMode, _settingService,
                                                              _varResources);
                    }
                // Letter and note transforms ignore the catalog, as in GetBodyTransform.
                case DocumentType.LetterAnnulmentInvoice:
                case DocumentType.Letter:
                    {
                        return new LetterTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteConfirm:
                    {
                        return new NoteConfirmTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteOfClarification:
                    {
                        return new NoteOfClarificationTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteSignReject:
                    {
                        return new NoteSignRejectTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.NoteSignAccept:
                    {
                        return new NoteSignAcceptTransform(_serializationService, updateMode, _varResources);
                    }
                case DocumentType.UniversalCorrectionDocument:
                case DocumentType.SellerCorrectionDocument:
                    {
                        // Form code 1115133 selects the 768 variant, and every other code the
                        // default one; GetBodyTransform does not make this split.
                        switch (_knd)
                        {
                            case "1115133":
                                {
                                    return new UniversalCorrectionDocTransform768(_serializationService, updateMode, _settingService,
                                                             _varResources, formParamsCatalog);
                                }
                            default:
                                {
                                    return new UniversalCorrectionDocTransform(_serializationService, updateMode, _settingService,
                                                             _varResources, formParamsCatalog);
                                }
                        }
                        
                    }
                // "1115134" selects the 768 custom transform here, while GetBodyTransform always
                // uses the non-768 class. Both variants receive the seller document rather than
                // the catalog.
                case DocumentType.UniversalUPDCorrectionDocument:
                case DocumentType.SellerUPDCorrectionDocument:
                    {
                        switch (_knd)
                        {
                            case "1115134":
                                {
                                    return new UniversalCorrectionDocCustomTransform768(_serializationService, updateMode, _settingService,
                                                             _varResources, _sellerDocumentFromAnswer);
                                }
                            default:
                                {
                                    return new UniversalCorrectionDocCustomTransform(_serializationService, updateMode, _settingService,
                                                             _varResources, _sellerDocumentFromAnswer);
                                }
                        }
                        
                    }
                // Same choice as in GetBodyTransform, with the catalog added to each constructor.
                // For example, "1115125" with version 5.02 gives UPDSellerTransform502.
                case DocumentType.UPD:
                case DocumentType.UPDSeller:
                    {
                        switch (_knd)
                        {
                            case "1115125":
                                {
                                    if (_version != null && _version == 5.02m)
                                    {
                                        return new UPDSellerTransform502(_serializationService, updateMode, _settingService,
                                                                    _varResources, formParamsCatalog);
                                    }
                                    return new UPDSellerTransform(_serializationService, updateMode, _settingService,
                                                                  _varResources, formParamsCatalog);
                                }
                            default:
                                {
                                    return new UPDSellerTransform1115131(_serializationService, updateMode, _settingService,
                                                                          _varResources, formParamsCatalog);

                                }
                        }
                    }
                // The catalog is not used. The customer transforms are filled from the seller
                // document, so this gives the same result as GetBodyTransform.
                case DocumentType.UPDCustomer:
                case DocumentType.Acceptance:
                    {
                        return GetCustomerTransform(updateMode);
                    }
                // Both invoice seller variants receive the catalog. Version 5.02 still selects the
                // unsuffixed class.
                case DocumentType.InvoiceSeller:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new InvoiceSellerTransform(_serializationService, updateMode, _settingService, _varResources, formParamsCatalog);
                        }
                        return new InvoiceSellerTransform501(_serializationService, updateMode, _settingService, _varResources, formParamsCatalog);
                    }
                // The catalog is not used. The seller document is passed as in GetBodyTransform.
                case DocumentType.InvoiceCustomer:
                    {
                        return new InvoiceCustomerTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                // Both executor variants receive the catalog, chosen by version as in
                // GetBodyTransform.
                case DocumentType.JobFlowExecutor:
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new JobFlowExecutorTransform(_serializationService, updateMode, _settingService,
                                                    _varResources, formParamsCatalog);
                        }
                        return new JobFlowExecutorTransform501(_serializationService, updateMode, _settingService,
                                                    _varResources, formParamsCatalog);
                    }
                // The catalog is not used. The transform is built with the seller document.
                case DocumentType.JobFlow:
                    {
                        return new JobFlowTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Customer transforms for UPDCustomer and Acceptance, filled from the seller document; shared
        /// by GetBodyTransform and GetBodyTransformFromParamCatalog.
        /// </summary>
        private ITransform<Edo.DAL.Entities.IDocument> GetCustomerTransform(UpdateDocBodyMode updateMode)
        {
            // Examples: "1115126" with 5.02m gives UPDCustomerTransform502, and "1115126" with
            // 5.01m or null gives UPDCustomerTransform. "1115132", "1115131" or null give
            // UPDCustomerTransform1115131.
            switch (_knd)
            {
                case "1115126":
                    {
                        if (_version != null && _version == 5.02m)
                        {
                            return new UPDCustomerTransform502(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                        }
                        return new UPDCustomerTransform(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
                default:
                    {
                        // Reached by every form code other than "1115126", including null,
                        // whatever the version.
                        return new UPDCustomerTransform1115131(_serializationService, updateMode, _settingService, _varResources, _sellerDocumentFromAnswer);
                    }
            }
        }

        /// <summary>
        /// Needs ForDocument first. The empty file type is chosen from the version and form code as
        /// they stand at this call.
        /// </summary>
        public IConfiguriedDocTransformFactory GenerateEmpty()
        {
            var emptyTransform = GetEmptyTransform(_documentForTransform.Type);
            if (emptyTransform.IsNotNull())
            {
                _transforms.Enqueue(emptyTransform);
            }
            return this;
        }

        /// <summary>
        /// Links the steps left to right: for A, B, C the result is A.Next(B).Next(C). Returns null
        /// when nothing is queued, and clears the queue so a second call also returns null.
        /// </summary>
        public ITransform<Edo.DAL.Entities.IDocument> GetResult()
        {
            // An empty queue happens when no step method was called or every one found no
            // transform for the type. Callers must handle the null.
            if (_transforms.Count == 0)
            {
                return null;
            }
            ITransform<Edo.DAL.Entities.IDocument> result = null;
            // Enumerating the queue does not remove items, so steps are read in enqueue order and
            // removed only by the Clear below.
            foreach (var transform in _transforms)
            {
                // The first queued step becomes the start of the chain as it is, so a single step
                // is returned without any Next call.
                if (result.IsNull())
                {
                    result = transform;
                    continue;
                }
                // The chain so far is replaced by whatever Next returns. Each further step is
                // attached after all earlier ones.
                result = result.Next(transform);
            }
            // Runs only after every Next call succeeds. If one throws, the steps stay queued until
            // the next ForDocument or GetResult.
            _transforms.Clear();
            return result;
        }

        /// <summary>
        /// Must be called before the Update or GenerateEmpty calls, since transforms capture the
        /// value when they are created.
        /// </summary>
        public IConfiguriedDocTransformFactory GetSellerDocFromAnswer(Edo.DAL.Entities.IDocument mainDocument)
        {
            // Stored as given, and null is allowed. Calling this with null is the only way to drop
            // a seller document kept from an earlier configuration.
            _sellerDocumentFromAnswer = mainDocument;
            return this;
        }
    }
}
