/*
 * Writes a PackageDescriptionXml tree as XML through XmlSerializationWriter. Write7_ТрансИнф
 * starts the document and passes the root to Write6, which writes the header attributes, then the
 * sender and recipient through Write2 and each document through Write5. Write5 in turn writes its
 * file through Write3 and each signature through Write4. Every WriteN method follows the same
 * steps: null handling, an exact-type check, start element, optional xsi:type, attributes, child
 * elements, then end element. Values are read only from the *Xml properties.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Package.Serializers.PackageDescriptionXml {


public class XmlSerializationWriterPackageDescriptionXml : System.Xml.Serialization.XmlSerializationWriter {
    public void Write7_ТрансИнф(object o) {
        WriteStartDocument();
        if (o == null) {
            // A null root still produces a ТрансИнф element, marked nil.
            WriteNullTagLiteral(@"ТрансИнф", @"");
            return;
        }
        TopLevelElement();
        // isNullable true permits the nil form above. needType false means no xsi:type is written
        // and the object must be exactly a PackageDescriptionXml.
        Write6_PackageDescriptionXml(@"ТрансИнф", @"", ((global::Edo.Repository.Xml.Package.PackageDescriptionXml)o), true, false);
    }

    void Write6_PackageDescriptionXml(string n, string ns, global::Edo.Repository.Xml.Package.PackageDescriptionXml o, bool isNullable, bool needType) {
        if ((object)o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        // With needType false, an instance of a derived class throws here, because this writer
        // handles only the types it names.
        if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Package.PackageDescriptionXml)) throw CreateUnknownTypeException(o);
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"PackageDescriptionXml", @"");
        // All attributes must be written before the first child element, since an XmlWriter cannot
        // add attributes once element content has started. WriteAttribute writes nothing for a
        // null string, so a null property is simply absent. Only the attributes listed here appear
        // in the output.
        WriteAttribute(@"ВерсПрог", @"", ((global::System.String)o.@ProgramVersionXml));
        WriteAttribute(@"версияФормата", @"", ((global::System.String)o.@VersionXml));
        WriteAttribute(@"идентификаторДокументооборота", @"", ((global::System.String)o.@ExchangeGuidXml));
        WriteAttribute(@"типДокументооборота", @"", ((global::System.String)o.@ExchangeTypeXml));
        WriteAttribute(@"кодТипаДокументооборота", @"", ((global::System.String)o.@ExchangeTypeCodeStrXml));
        WriteAttribute(@"типТранзакции", @"", ((global::System.String)o.@TransactionTypeXml));
        WriteAttribute(@"кодТипаТранзакции", @"", ((global::System.String)o.@TransactionCodeStringXml));
        // Because isNullable is false, a null sender or recipient is skipped entirely instead of
        // being written as nil.
        Write2_СorrespondencePartyXml(@"отправитель", @"", ((global::Edo.Repository.Xml.Package.СorrespondencePartyXml)o.@SenderXml), false, false);
        Write2_СorrespondencePartyXml(@"получатель", @"", ((global::Edo.Repository.Xml.Package.СorrespondencePartyXml)o.@RecipientXml), false, false);
        {
            // A null list writes nothing. Otherwise each entry is a separate документ element
            // directly under the root, with no wrapping element, and an empty list yields none.
            global::System.Collections.Generic.List<global::Edo.Repository.Xml.Package.DocumentInfoXml> a = (global::System.Collections.Generic.List<global::Edo.Repository.Xml.Package.DocumentInfoXml>)((global::System.Collections.Generic.List<global::Edo.Repository.Xml.Package.DocumentInfoXml>)o.@DocumentsXml);
            if (a != null) {
                for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                    Write5_DocumentInfoXml(@"документ", @"", ((global::Edo.Repository.Xml.Package.DocumentInfoXml)a[ia]), false, false);
                }
            }
        }
        WriteEndElement(o);
    }

    void Write5_DocumentInfoXml(string n, string ns, global::Edo.Repository.Xml.Package.DocumentInfoXml o, bool isNullable, bool needType) {
        if ((object)o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Package.DocumentInfoXml)) throw CreateUnknownTypeException(o);
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"DocumentInfoXml", @"");
        WriteAttribute(@"идентификаторДокумента", @"", ((global::System.String)o.@GuidXml));
        WriteAttribute(@"исходноеИмяФайла", @"", ((global::System.String)o.@OriginalFileNameXml));
        WriteAttribute(@"кодТипаДокумента", @"", ((global::System.String)o.@DocumentTypeCodeStrXml));
        WriteAttribute(@"типСодержимого", @"", ((global::System.String)o.@ContentTypeXml));
        WriteAttribute(@"типДокумента", @"", ((global::System.String)o.@DocumentTypeXml));
        // Booleans are always written, as "true" or "false" via XmlConvert.
        WriteAttribute(@"зашифрован", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::System.Boolean)o.@IsCryptedXml)));
        WriteAttribute(@"сжат", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::System.Boolean)o.@IsZippedXml)));
        // The file element comes before the signatures, matching Order 1 and 2 on DocumentInfoXml.
        Write3_PackageFileInfoXml(@"содержимое", @"", ((global::Edo.Repository.Xml.Package.PackageFileInfoXml)o.@FileXml), false, false);
        {
            global::System.Collections.Generic.List<global::Edo.Repository.Xml.Package.PackageSignatureInfoXml> a = (global::System.Collections.Generic.List<global::Edo.Repository.Xml.Package.PackageSignatureInfoXml>)((global::System.Collections.Generic.List<global::Edo.Repository.Xml.Package.PackageSignatureInfoXml>)o.@SignaturesXml);
            if (a != null) {
                for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                    Write4_PackageSignatureInfoXml(@"подпись", @"", ((global::Edo.Repository.Xml.Package.PackageSignatureInfoXml)a[ia]), false, false);
                }
            }
        }
        WriteEndElement(o);
    }

    void Write4_PackageSignatureInfoXml(string n, string ns, global::Edo.Repository.Xml.Package.PackageSignatureInfoXml o, bool isNullable, bool needType) {
        if ((object)o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Package.PackageSignatureInfoXml)) throw CreateUnknownTypeException(o);
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"PackageSignatureInfoXml", @"");
        // Signatures use the same имяФайла attribute name as the file element, followed by роль.
        WriteAttribute(@"имяФайла", @"", ((global::System.String)o.@NameXml));
        WriteAttribute(@"роль", @"", ((global::System.String)o.@RoleXml));
        WriteEndElement(o);
    }

    void Write3_PackageFileInfoXml(string n, string ns, global::Edo.Repository.Xml.Package.PackageFileInfoXml o, bool isNullable, bool needType) {
        if ((object)o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Package.PackageFileInfoXml)) throw CreateUnknownTypeException(o);
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"PackageFileInfoXml", @"");
        WriteAttribute(@"имяФайла", @"", ((global::System.String)o.@NameXml));
        WriteEndElement(o);
    }

    void Write2_СorrespondencePartyXml(string n, string ns, global::Edo.Repository.Xml.Package.СorrespondencePartyXml o, bool isNullable, bool needType) {
        if ((object)o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        if (!needType && (object)o.GetType() != typeof(global::Edo.Repository.Xml.Package.СorrespondencePartyXml)) throw CreateUnknownTypeException(o);
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"СorrespondencePartyXml", @"");
        // Only these two properties of a party are written, as идентификаторСубъекта and
        // типСубъекта.
        WriteAttribute(@"идентификаторСубъекта", @"", ((global::System.String)o.@IdentifierXml));
        WriteAttribute(@"типСубъекта", @"", ((global::System.String)o.@RoleXml));
        WriteEndElement(o);
    }

    /// <summary>
    /// Required by the abstract base; this writer registers no callbacks.
    /// </summary>
    protected override void InitCallbacks() {
    }
}
}
