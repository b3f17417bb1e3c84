/*
 * Turns a package object graph into XML. The public entry writes the root "ТрансИнф" element and
 * hands the package to a chain of private writers: package, then its three parties and additional
 * data, then each document, and under each document its file and signatures. Each element writer
 * follows the same steps: handle null, check the runtime type, open the element, write scalar
 * properties as attributes, write child elements, close the element. Enum properties go through
 * switch methods that return a fixed token and throw on any other value. All output goes through
 * writer state held by the XmlSerializationWriter base class, so calls must follow document order.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.PackageXml {
    using System.Xml.Serialization;
    using System;
    using System.Collections;
    using System.Xml;
    
    
    public class XmlSerializationWriterPackageXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point that takes the package as an untyped object. A null argument still
        /// yields a document, holding only a nil "ТрансИнф" element. A non-null argument that is
        /// not a PackageXml fails at the cast with an InvalidCastException before any element is
        /// opened.
        /// </summary>
        public void Write11_ТрансИнф(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("ТрансИнф", "");
                return;
            }
            // Flags the next element as the top-level one for the base writer, so it must come
            // directly before the root element is written.
            this.TopLevelElement();
            // isNullable is true only here, which is why a null root gets a nil tag while null
            // children further down are simply left out.
            this.Write10_PackageXml("ТрансИнф", "", ((global::LANBEREL.Tax.Transport.Packages.Xml.PackageXml)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one package element. Every child writer is called with isNullable false, so a
        /// null party, null additional data or null document produces no element at all rather than
        /// a nil tag.
        /// </summary>
        private void Write10_PackageXml(string n, string ns, global::LANBEREL.Tax.Transport.Packages.Xml.PackageXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // needType is false on every call in this class, so a subclass of PackageXml passed in
            // here throws instead of being written with an xsi:type marker.
            if (((needType == false) 
                        && (o.GetType() != typeof(global::LANBEREL.Tax.Transport.Packages.Xml.PackageXml)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("PackageXml", "");
            }
            // All attributes are written before any child element because the underlying XmlWriter
            // cannot add attributes once element content has started. A null string property
            // leaves its attribute out.
            this.WriteAttribute("версияФормата", "", ((string)(o.@Version)));
            this.WriteAttribute("ВерсПрог", "", ((string)(o.@ProgramVersion)));
            this.WriteAttribute("типДокументооборота", "", ((string)(o.@ExchangeType)));
            this.WriteAttribute("кодТипаДокументооборота", "", ((string)(o.@ExchangeTypeCodeStr)));
            this.WriteAttribute("кодТипаТранзакции", "", ((string)(o.@TransactionCodeString)));
            this.WriteAttribute("идентификаторДокументооборота", "", ((string)(o.@ExсhangeGuid)));
            this.WriteAttribute("типТранзакции", "", ((string)(o.@TransactionType)));
            // Child order here fixes element order in the output: sender, special operator,
            // recipient, "ДопСв", then the documents.
            this.Write3_СorrespondencePartyXml("отправитель", "", o.@Sender, false, false);
            this.Write3_СorrespondencePartyXml("спецоператор", "", o.@SpecOp, false, false);
            this.Write3_СorrespondencePartyXml("получатель", "", o.@Recipient, false, false);
            this.Write4_AdditionalDataXml("ДопСв", "", o.@AdditionalData, false, false);
            // A null or empty Documents list writes no "документ" elements, and null entries
            // inside the list are skipped by the null check in the document writer.
            System.Collections.Generic.List<global::LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml> a_12 = ((System.Collections.Generic.List<global::LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml>)(o.@Documents));
            if ((a_12 != null)) {
                for (int ia_12 = 0; (ia_12 < ((System.Collections.ICollection)(a_12)).Count); ia_12 = (ia_12 + 1)) {
                    this.Write9_DocumentInfoXml("документ", "", a_12[ia_12], false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one "документ" element: identifying and type attributes, two boolean flags, then
        /// the file element followed by one "подпись" element per signature.
        /// </summary>
        private void Write9_DocumentInfoXml(string n, string ns, global::LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(global::LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("DocumentInfoXml", "");
            }
            this.WriteAttribute("идентификаторДокумента", "", ((string)(o.@Guid)));
            this.WriteAttribute("исходноеИмяФайла", "", ((string)(o.@OriginalFileName)));
            this.WriteAttribute("кодТипаДокумента", "", ((string)(o.@DocumentTypeCodeStr)));
            // The content type is written as a lowercase token, for example ContentType.MsWord
            // becomes "ms-word". A value outside the enum throws before anything else of this
            // document is written.
            this.WriteAttribute("типСодержимого", "", this.Write5_ContentType(o.@ContentType));
            this.WriteAttribute("типДокумента", "", ((string)(o.@DocumentType)));
            // XmlConvert gives the lowercase XML boolean forms, so true is written as "true", not
            // "True".
            this.WriteAttribute("зашифрован", "", System.Xml.XmlConvert.ToString(o.@IsCrypted));
            this.WriteAttribute("сжат", "", System.Xml.XmlConvert.ToString(o.@IsZipped));
            this.Write6_FileInfoXml("содержимое", "", o.@File, false, false);
            // As with documents, a null signature list or a null entry in it writes nothing.
            System.Collections.Generic.List<global::LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml> a_14 = ((System.Collections.Generic.List<global::LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml>)(o.@Signatures));
            if ((a_14 != null)) {
                for (int ia_14 = 0; (ia_14 < ((System.Collections.ICollection)(a_14)).Count); ia_14 = (ia_14 + 1)) {
                    this.Write8_SignatureInfoXml("подпись", "", a_14[ia_14], false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the file name and signer role of one signature. It is also reached from the file
        /// writer, with needType true, when a file slot holds a SignatureInfoXml.
        /// </summary>
        private void Write8_SignatureInfoXml(string n, string ns, global::LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(global::LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("SignatureInfoXml", "");
            }
            this.WriteAttribute("имяФайла", "", ((string)(o.@Name)));
            this.WriteAttribute("роль", "", this.Write7_SignerRole(o.@Role));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each SignerRole member to its fixed text. Any value outside the seven members, for
        /// example (SignerRole)99, throws with the number formatted in the invariant culture
        /// ("99").
        /// </summary>
        private string Write7_SignerRole(global::LANBEREL.Tax.Repository.Enums.SignerRole v) {
            string s = null;
            switch (v) {
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.Unknown:
                    s = "нет данных";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.Abonent:
                    s = "абонент";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.Tax:
                    s = "налоговыйОрган";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.SpecOp:
                    s = "спецоператор";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.CA:
                    s = "доверенныйУЦ";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.Bank:
                    s = "банк";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.SignerRole.Applicant:
                    s = "заявитель";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LANBEREL.Tax.Repository.Enums.SignerRole");
            }
            return s;
        }
        
        /// <summary>
        /// The cast to SignatureInfoXml below compiles only because that type derives from
        /// FileInfoXml. An exact FileInfoXml is written here. A SignatureInfoXml is redirected to
        /// the signature writer, which then adds an xsi:type of "SignatureInfoXml" plus the role
        /// attribute. Any other subclass throws.
        /// </summary>
        private void Write6_FileInfoXml(string n, string ns, global::LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                // The empty branch is the normal case: an exact FileInfoXml falls through to the
                // element writing below.
                if ((t == typeof(global::LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml))) {
                }
                else {
                    if ((t == typeof(global::LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml))) {
                        this.Write8_SignatureInfoXml(n, ns, ((global::LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml)(o)), isNullable, true);
                        // Return here so the signature element is not followed by a second, plain
                        // file element.
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("FileInfoXml", "");
            }
            this.WriteAttribute("имяФайла", "", ((string)(o.@Name)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Each member maps to one fixed token, and no member is written by its numeric value.
        /// Unknown is written as "unknown" rather than being left out.
        /// </summary>
        private string Write5_ContentType(global::LANBEREL.Tax.Repository.Enums.ContentType v) {
            string s = null;
            switch (v) {
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Unknown:
                    s = "unknown";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Plain866:
                    s = "plain866";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Plain1251:
                    s = "plain1251";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Xml:
                    s = "xml";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Html:
                    s = "html";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Pdf:
                    s = "pdf";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Rtf:
                    s = "rtf";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Tiff:
                    s = "tiff";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Jpeg:
                    s = "jpeg";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Png:
                    s = "png";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.MsWord:
                    s = "ms-word";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.MsExcel:
                    s = "ms-excel";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.OdfText:
                    s = "odf-text";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.OdfSpreadsheet:
                    s = "odf-spreadsheet";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.OxmlWord:
                    s = "oxml-word";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.OxmlSpreadsheet:
                    s = "oxml-spreadsheet";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ContentType.Sgn:
                    s = "sgn";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LANBEREL.Tax.Repository.Enums.ContentType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes the "ДопСв" wrapper and copies each XmlElement of Elements into it as-is, keeping
        /// the element's own name, namespace and content. A null array writes an empty wrapper.
        /// Null entries are passed with isNullable false, so nothing is written for them.
        /// </summary>
        private void Write4_AdditionalDataXml(string n, string ns, global::TORDALOR.Tax.RepositoryXml.AdditionalDataXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(global::TORDALOR.Tax.RepositoryXml.AdditionalDataXml)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("AdditionalDataXml", "");
            }
            System.Xml.XmlElement[] a_5 = ((System.Xml.XmlElement[])(o.@Elements));
            if ((a_5 != null)) {
                for (int ia_5 = 0; (ia_5 < a_5.Length); ia_5 = (ia_5 + 1)) {
                    if (((a_5[ia_5] != null) 
                                || (a_5[ia_5] == null))) {
                        this.WriteElementLiteral(a_5[ia_5], "", null, false, true);
                    }
                    else {
                        throw this.CreateInvalidAnyTypeException(a_5[ia_5]);
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one party element, used for the sender, special operator and recipient. The name
        /// of the element comes from the caller and the type is the same each time. The party
        /// identifier and its role become attributes.
        /// </summary>
        private void Write3_СorrespondencePartyXml(string n, string ns, global::TORDALOR.Tax.RepositoryXml.СorrespondencePartyXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(global::TORDALOR.Tax.RepositoryXml.СorrespondencePartyXml)))) {
                throw this.CreateUnknownTypeException(o);
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType("СorrespondencePartyXml", "");
            }
            this.WriteAttribute("идентификаторСубъекта", "", ((string)(o.@ID)));
            // The role goes through ParticipantRole's own mapping, which uses the same seven
            // tokens as SignerRole. A party and a signature with matching members therefore
            // produce the same text.
            this.WriteAttribute("типСубъекта", "", this.Write1_ParticipantRole(o.@Role));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each ParticipantRole member to its fixed text. Any other numeric value throws, with
        /// the value and the enum's full name in the exception message.
        /// </summary>
        private string Write1_ParticipantRole(global::LANBEREL.Tax.Repository.Enums.ParticipantRole v) {
            string s = null;
            switch (v) {
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.Unknown:
                    s = "нет данных";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.Abonent:
                    s = "абонент";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.Tax:
                    s = "налоговыйОрган";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.SpecOp:
                    s = "спецоператор";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.CA:
                    s = "доверенныйУЦ";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.Bank:
                    s = "банк";
                    break;
                case global::LANBEREL.Tax.Repository.Enums.ParticipantRole.Applicant:
                    s = "заявитель";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LANBEREL.Tax.Repository.Enums.ParticipantRole");
            }
            return s;
        }
        
        /// <summary>
        /// The base class declares this method abstract, so it has to exist. It is empty because
        /// every type here is written by the direct calls above, and no callbacks are registered.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
