/*
 * Turns a PackageXml envelope into the ТрансИнф XML element. Write11_ТрансИнф opens the document
 * and passes the object to Write10_PackageXml, which writes the attributes first and then calls
 * one Write method per child type, each nested inside its parent's element. Every Write method
 * takes the element name and namespace, a flag for writing xsi:nil on null, and a flag for writing
 * xsi:type; children are written with both flags false. Enum values become attribute text through
 * the Write1, Write5 and Write7 switch tables, which throw on any value they do not list. Each
 * WriteStartElement on an object is closed by WriteEndElement on the same object.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.PackageXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterPackageXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Writes a whole envelope. A null object writes ТрансИнф as an xsi:nil element, which
        /// Read11_ТрансИнф reads back as null.
        /// </summary>
        public void Write11_ТрансИнф(object o) {
            // The document is started first, so the null branch below still produces a well-formed
            // document that holds only the nil element.
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral(@"ТрансИнф", @"");
                return;
            }
            // Resets the set of objects currently being written, which WriteStartElement and
            // WriteEndElement use to detect an object nested inside itself; the set must be fresh
            // before the root is opened.
            TopLevelElement();
            // needType is false, so no xsi:type is written; the reader accepts its absence.
            Write10_PackageXml(@"ТрансИнф", @"", ((LANBEREL.Tax.Transport.Packages.Xml.PackageXml)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one PackageXml as element n: all seven attributes first, then the child elements,
        /// because an XmlWriter cannot add an attribute once element content has started. For a
        /// null o, isNullable decides between an xsi:nil element (true) and no output at all
        /// (false).
        /// </summary>
        void Write10_PackageXml(string n, string ns, LANBEREL.Tax.Transport.Packages.Xml.PackageXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PackageXml", @"");
            // A null string property writes no attribute, while an empty string writes one with an
            // empty value. For example, Version "" gives версияФормата="", and a null Version
            // omits the attribute.
            WriteAttribute(@"версияФормата", @"", ((string)(o.Version)));
            WriteAttribute(@"ВерсПрог", @"", ((string)(o.ProgramVersion)));
            WriteAttribute(@"типДокументооборота", @"", ((string)(o.ExchangeType)));
            WriteAttribute(@"кодТипаДокументооборота", @"", ((string)(o.ExchangeTypeCodeStr)));
            WriteAttribute(@"кодТипаТранзакции", @"", ((string)(o.TransactionCodeString)));
            WriteAttribute(@"идентификаторДокументооборота", @"", ((string)(o.ExсhangeGuid)));
            WriteAttribute(@"типТранзакции", @"", ((string)(o.TransactionType)));
            // Children must be written in the order the reader's state check expects: отправитель,
            // спецоператор, получатель, ДопСв, then документ. A null party or null AdditionalData
            // is omitted, and the reader leaves that property null.
            if (((object)(o.Sender)) != null) {
                Write3_СorrespondencePartyXml(@"отправитель", @"", ((LANBEREL.Tax.Transport.Packages.Xml.СorrespondencePartyXml)(o.Sender)), false, false);
            }
            if (((object)(o.SpecOp)) != null) {
                Write3_СorrespondencePartyXml(@"спецоператор", @"", ((LANBEREL.Tax.Transport.Packages.Xml.СorrespondencePartyXml)(o.SpecOp)), false, false);
            }
            if (((object)(o.Recipient)) != null) {
                Write3_СorrespondencePartyXml(@"получатель", @"", ((LANBEREL.Tax.Transport.Packages.Xml.СorrespondencePartyXml)(o.Recipient)), false, false);
            }
            if (((object)(o.AdditionalData)) != null) {
                Write4_AdditionalDataXml(@"ДопСв", @"", ((LANBEREL.Tax.Transport.Packages.Xml.AdditionalDataXml)(o.AdditionalData)), false, false);
            }
            // A null Documents list writes no документ elements. When read back, the property is
            // an empty list, not null.
            System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml> a8 = ((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml>)(((LANBEREL.Tax.Transport.Packages.Xml.PackageXml)(o)).Documents));
            // Documents are written in list order, and that order becomes the order of the
            // документ elements. Count is read again on every pass.
            if ((a8 != null)) {
                for (int ia8 = 0; (ia8 < ((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml>)(a8)).Count); ia8 += 1) {
                    // A null entry in the list writes nothing, because isNullable is false, so it
                    // disappears on reading.
                    Write9_DocumentInfoXml(@"документ", @"", ((LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml)(((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml>)(a8))[ia8])), false, false);
                }
            }
            // Closes the element opened for this same object. Without it, every later sibling
            // would end up nested inside this element.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one document entry: its string and flag attributes, then at most one содержимое
        /// element, then one подпись element per signature.
        /// </summary>
        void Write9_DocumentInfoXml(string n, string ns, LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"DocumentInfoXml", @"");
            WriteAttribute(@"идентификаторДокумента", @"", ((string)(o.Guid)));
            WriteAttribute(@"исходноеИмяФайла", @"", ((string)(o.OriginalFileName)));
            WriteAttribute(@"кодТипаДокумента", @"", ((string)(o.DocumentTypeCodeStr)));
            // The ContentType is converted before the attribute is written. An unlisted value
            // throws here, after this element's earlier attributes have already gone to the
            // output.
            WriteAttribute(@"типСодержимого", @"", Write5_ContentType(((LANBEREL.Tax.Repository.Enums.ContentType)(o.ContentType))));
            WriteAttribute(@"типДокумента", @"", ((string)(o.DocumentType)));
            // XmlConvert.ToString writes "true" or "false", which the reader's ToBoolean accepts.
            WriteAttribute(@"зашифрован", @"", System.Xml.XmlConvert.ToString(((bool)(o.IsCrypted))));
            WriteAttribute(@"сжат", @"", System.Xml.XmlConvert.ToString(((bool)(o.IsZipped))));
            // содержимое must come before every подпись to satisfy the reader's order check.
            if (((object)(o.File)) != null) {
                Write6_FileInfoXml(@"содержимое", @"", ((LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml)(o.File)), false, false);
            }
            // Signatures come out in list order. A null list or a null entry writes nothing,
            // because each call passes isNullable false.
            System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml> a19 = ((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml>)(((LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml)(o)).Signatures));
            if ((a19 != null)) {
                for (int ia19 = 0; (ia19 < ((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml>)(a19)).Count); ia19 += 1) {
                    Write8_SignatureInfoXml(@"подпись", @"", ((LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml)(((System.Collections.Generic.List<LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml>)(a19))[ia19])), false, false);
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// A signature becomes a single empty element that carries only имяФайла and роль.
        /// </summary>
        void Write8_SignatureInfoXml(string n, string ns, LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"SignatureInfoXml", @"");
            WriteAttribute(@"имяФайла", @"", ((string)(o.Name)));
            // Every SignerRole member needs a case in Write7_SignerRole, and an unlisted value
            // throws while writing.
            WriteAttribute(@"роль", @"", Write7_SignerRole(((LANBEREL.Tax.Repository.Enums.SignerRole)(o.Role))));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Inverse of Read7_SignerRole; both tables must list the same tokens.
        /// </summary>
        string Write7_SignerRole(LANBEREL.Tax.Repository.Enums.SignerRole v) {
            string s;
            // Maps each member to a fixed token. For example, SignerRole.Revenue gives
            // "налоговыйОрган", and SignerRole.Empty gives "нет данных" with the space included.
            // These are the same tokens Write1_ParticipantRole writes for the matching roles.
            switch (v)
            {
                case LANBEREL.Tax.Repository.Enums.SignerRole.Empty:
                    s = @"нет данных";
                    break;

                case LANBEREL.Tax.Repository.Enums.SignerRole.Sender:
                    s = @"абонент";
                    break;

                case LANBEREL.Tax.Repository.Enums.SignerRole.Revenue:
                    s = @"налоговыйОрган";
                    break;

                case LANBEREL.Tax.Repository.Enums.SignerRole.SpecOp:
                    s = @"спецоператор";
                    break;

                case LANBEREL.Tax.Repository.Enums.SignerRole.Ca:
                    s = @"доверенныйУЦ";
                    break;

                case LANBEREL.Tax.Repository.Enums.SignerRole.Bank:
                    s = @"банк";
                    break;

                default:
                    // The exception carries the numeric value. For example, (SignerRole)42 is
                    // reported as "42".
                    throw CreateInvalidEnumValueException(((System.Int64)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LANBEREL.Tax.Repository.Enums.SignerRole");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a file reference as an empty element.
        /// </summary>
        void Write6_FileInfoXml(string n, string ns, LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // A SignatureInfoXml passed where a FileInfoXml is expected is written as a signature
            // with xsi:type only when type information is requested; any other subclass throws.
            // With needType false, as from Write9_DocumentInfoXml, it is written as a plain
            // FileInfoXml and keeps only имяФайла.
            if ((needType && (o.GetType() != typeof(LANBEREL.Tax.Transport.Packages.Xml.FileInfoXml)))) {
                if (o.GetType() == typeof(LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml)) {
                    Write8_SignatureInfoXml(n, ns, ((LANBEREL.Tax.Transport.Packages.Xml.SignatureInfoXml)(o)), isNullable, true);
                    return;
                }
                else {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"FileInfoXml", @"");
            // Only the file name is written; nothing else the FileInfoXml holds reaches the XML.
            WriteAttribute(@"имяФайла", @"", ((string)(o.Name)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Inverse of Read5_ContentType, and every ContentType member needs a case here.
        /// </summary>
        string Write5_ContentType(LANBEREL.Tax.Repository.Enums.ContentType v) {
            string s;
            // For example, ContentType.MSWord becomes "ms-word" and ContentType.Signature becomes
            // "sgn". The tokens are written exactly as listed, in lower case.
            switch (v)
            {
                case LANBEREL.Tax.Repository.Enums.ContentType.Unknown:
                    s = @"unknown";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Plain866:
                    s = @"plain866";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Plain1251:
                    s = @"plain1251";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Xml:
                    s = @"xml";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Html:
                    s = @"html";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Pdf:
                    s = @"pdf";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Rtf:
                    s = @"rtf";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Tiff:
                    s = @"tiff";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Jpeg:
                    s = @"jpeg";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.MSWord:
                    s = @"ms-word";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.MSExcel:
                    s = @"ms-excel";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.ODFText:
                    s = @"odf-text";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.ODFSpreadsheet:
                    s = @"odf-spreadsheet";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.OXMLWord:
                    s = @"oxml-word";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.OXMLSpreadsheet:
                    s = @"oxml-spreadsheet";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Signature:
                    s = @"sgn";
                    break;

                case LANBEREL.Tax.Repository.Enums.ContentType.Png:
                    s = @"png";
                    break;

                default:
                    // Reports the numeric value in the same way as Write7_SignerRole, naming the
                    // ContentType type.
                    throw CreateInvalidEnumValueException(((System.Int64)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LANBEREL.Tax.Repository.Enums.ContentType");
            }
            return s;
        }
        
        /// <summary>
        /// Each non-null XmlElement in Elements is written unchanged under its own name. Null
        /// entries are skipped, so they do not survive a write and read.
        /// </summary>
        void Write4_AdditionalDataXml(string n, string ns, AdditionalDataXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (needType) WriteXsiType(@"AdditionalDataXml", @"");
            WriteStartElement(n, ns, o, false, null);
            // A null or empty array still writes the ДопСв element, just with no children.
            System.Xml.XmlElement[] a17 = ((System.Xml.XmlElement[])(o.Elements));
            if ((a17 != null)) {
                for (int ia17 = 0; (ia17 < ((System.Xml.XmlElement[])(a17)).Length); ia17 += 1) {
                    if ((((System.Xml.XmlElement[])(a17))[ia17] != null)) {
                        // With the last argument true and an empty name, the node is written as it
                        // stands, with its own name and namespace, and no name check is made.
                        WriteElementLiteral(((System.Xml.XmlNode)(((System.Xml.XmlElement[])(a17))[ia17])), @"", @"", false, true);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a party as an empty element with its identifier and role token. It is used for
        /// отправитель, спецоператор and получатель alike.
        /// </summary>
        void Write3_СorrespondencePartyXml(string n, string ns, LANBEREL.Tax.Transport.Packages.Xml.СorrespondencePartyXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"СorrespondencePartyXml", @"");
            WriteAttribute(@"идентификаторСубъекта", @"", ((string)(o.ID)));
            // An unlisted ParticipantRole throws here, after идентификаторСубъекта has already
            // been written.
            WriteAttribute(@"типСубъекта", @"", Write1_ParticipantRole(((LANBEREL.Tax.Repository.Enums.ParticipantRole)(o.Role))));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Inverse of Read1_ParticipantRole.
        /// </summary>
        string Write1_ParticipantRole(LANBEREL.Tax.Repository.Enums.ParticipantRole v) {
            string s;
            // For example, ParticipantRole.TrustedCa gives "доверенныйУЦ". An unlisted value
            // throws with its number, as in Write7_SignerRole.
            switch (v)
            {
                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Empty:
                    s = @"нет данных";
                    break;

                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Participant:
                    s = @"абонент";
                    break;

                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Revenue:
                    s = @"налоговыйОрган";
                    break;

                case LANBEREL.Tax.Repository.Enums.ParticipantRole.SpecOp:
                    s = @"спецоператор";
                    break;

                case LANBEREL.Tax.Repository.Enums.ParticipantRole.TrustedCa:
                    s = @"доверенныйУЦ";
                    break;

                case LANBEREL.Tax.Repository.Enums.ParticipantRole.Bank:
                    s = @"банк";
                    break;

                default:
                    throw CreateInvalidEnumValueException(((System.Int64)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LANBEREL.Tax.Repository.Enums.ParticipantRole");
            }
            return s;
        }
        
        /// <summary>
        /// Registers nothing, because every type is written through the direct calls above rather
        /// than through callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
