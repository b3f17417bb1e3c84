/*
 * Turns an AcceptNotificationXml object graph into XML whose root element is named "Файл".
 * Write12_Файл is the entry point. It hands off to one private Write method per type, and each of
 * those opens its element, writes its attributes, calls the Write methods of its children in a
 * fixed order and closes the element. The writer keeps no state of its own: everything goes
 * through the base XmlSerializationWriter and its XmlWriter, so the calls must nest in strict
 * start/end pairs. A nested object that is null produces no element, and an object whose runtime
 * type is a subclass of the declared type causes an exception.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TORDALOR.Tax.RepositoryXml;


namespace TORDALOR.Tax.RepositoryXml.Serializers.AcceptNotificationXml {
    public class XmlSerializationWriterAcceptNotificationXml : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null root still yields a document, holding a nil-marked "Файл" element. A non-null
        /// root is passed on as nullable but without an xsi:type attribute.
        /// </summary>
        public void Write12_Файл(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"Файл", @"");
                return;
            }
            TopLevelElement();
            Write11_AcceptNotificationXml(@"Файл", @"", ((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml)o), true, false);
        }
        
        /// <summary>
        /// The entry point passes needType as false, so the type check below rejects any subclass
        /// of AcceptNotificationXml instead of describing it with xsi:type.
        /// </summary>
        void Write11_AcceptNotificationXml(string n, string ns, TORDALOR.Tax.RepositoryXml.AcceptNotificationXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml)) throw CreateUnknownTypeException(o);
            
            // Attributes can only be written while the start tag is still open, which is why the
            // three attributes come before the "Документ" child. Writing them after a child
            // element would make the XmlWriter throw.
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"AcceptNotificationXml", @"");
            WriteAttribute(@"ИдФайл", @"", ((System.String)o.@FileId));
            WriteAttribute(@"ВерсФорм", @"", ((System.String)o.@FormVersion));
            WriteAttribute(@"ВерсПрог", @"", ((System.String)o.@ProgramVersion));
            Write9_DocumentXml(@"Документ", @"", ((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.DocumentXml)o.@Document), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes "Документ" with its "КНД" attribute and four children. Every child is written
        /// with isNullable false, so a null Accepter, Note, Sender or Recipient is left out rather
        /// than written as a nil element.
        /// </summary>
        void Write9_DocumentXml(string n, string ns, TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.DocumentXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.DocumentXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"DocumentXml", @"");
            WriteAttribute(@"КНД", @"", ((System.String)o.@Knd));
            // The output keeps this order: ПодтвДок, СвИзвещП, ОтпрДок, ПолДок. The same
            // ParticipientXml writer fills three of the four slots, each under a different element
            // name.
            Write6_ParticipientXml(@"ПодтвДок", @"", ((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml)o.@Accepter), false, false);
            Write8_NoteXml(@"СвИзвещП", @"", ((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml)o.@Note), false, false);
            Write6_ParticipientXml(@"ОтпрДок", @"", ((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml)o.@Sender), false, false);
            Write6_ParticipientXml(@"ПолДок", @"", ((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml)o.@Recipient), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one participant: the "E-mail" attribute, the "КодНО" text element, then the "ФЛ",
        /// "ЮЛ" and "СпецОперат" children. Nothing here makes those three exclusive, so each
        /// non-null one is written, in this order.
        /// </summary>
        void Write6_ParticipientXml(string n, string ns, TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.ParticipientXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ParticipientXml", @"");
            WriteAttribute(@"E-mail", @"", ((System.String)o.@Email));
            // The text element must follow the attribute above and precede the nested elements
            // below, because the XmlWriter closes the start tag as soon as child content begins.
            WriteElementString(@"КодНО", @"", ((System.String)o.@TaxCode));
            Write3_PersonParticipantXml(@"ФЛ", @"", ((PersonParticipantXml)o.@Person), false, false);
            Write4_OrganizationParticipantXml(@"ЮЛ", @"", ((OrganizationParticipantXml)o.@Organization), false, false);
            Write5_SpecOpPaticipantXml(@"СпецОперат", @"", ((SpecOpPaticipantXml)o.@SpecOp), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the "СпецОперат" element, which has two attributes and no child content.
        /// </summary>
        void Write5_SpecOpPaticipantXml(string n, string ns, SpecOpPaticipantXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(SpecOpPaticipantXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"SpecOpPaticipantXml", @"");
                WriteAttribute(@"НаимОрг", @"", ((System.String)o.@Name));
                WriteAttribute(@"ИденСОС", @"", ((System.String)o.@ID));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes "ЮЛ" as an element that carries only attributes: the name, "ИННЮЛ" and "КПП".
        /// </summary>
        void Write4_OrganizationParticipantXml(string n, string ns, OrganizationParticipantXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(OrganizationParticipantXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"OrganizationParticipantXml", @"");
            WriteAttribute(@"НаимОрг", @"", ((System.String)o.@Name));
            WriteAttribute(@"ИННЮЛ", @"", ((System.String)o.@Inn));
            WriteAttribute(@"КПП", @"", ((System.String)o.@Kpp));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes "ФЛ" with its "ИННФЛ" attribute and a "ФИО" child. A null Fio leaves the child
        /// out.
        /// </summary>
        void Write3_PersonParticipantXml(string n, string ns, PersonParticipantXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(PersonParticipantXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PersonParticipantXml", @"");
            WriteAttribute(@"ИННФЛ", @"", ((System.String)o.@Inn));
            Write2_FioXml(@"ФИО", @"", ((FioXml)o.@Fio), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes "ФИО" with the three name parts as attributes in the order Фамилия, Имя,
        /// Отчество.
        /// </summary>
        void Write2_FioXml(string n, string ns, FioXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(FioXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"FioXml", @"");
            WriteAttribute(@"Фамилия", @"", ((System.String)o.@LastName));
            WriteAttribute(@"Имя", @"", ((System.String)o.@FirstName));
            WriteAttribute(@"Отчество", @"", ((System.String)o.@MiddleName));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes "СвИзвещП": the date and time attributes first, then one "СведПолФайл" element
        /// for each entry of Files.
        /// </summary>
        void Write8_NoteXml(string n, string ns, TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"NoteXml", @"");
            WriteAttribute(@"ДатаПол", @"", ((System.String)o.@Date));
            WriteAttribute(@"ВремяПол", @"", ((System.String)o.@Time));
            {
                // A null Files list writes no child elements. A null entry inside the list is
                // skipped, because the item writer is called with isNullable false. For example, a
                // list [A, null, B] produces two "СведПолФайл" elements, one for A and one for B,
                // in that order.
                System.Collections.Generic.List<FileWithSignaturesXml> a = (System.Collections.Generic.List<FileWithSignaturesXml>)((TORDALOR.Tax.RepositoryXml.AcceptNotificationXml.NoteXml)o).@Files;
                if (a != null) {
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        Write7_FileWithSignaturesXml(@"СведПолФайл", @"", ((FileWithSignaturesXml)a[ia]), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one "СведПолФайл": the file name attribute, then each signature string as a
        /// repeated "ЭЦППолФайл" element in list order.
        /// </summary>
        void Write7_FileWithSignaturesXml(string n, string ns, FileWithSignaturesXml o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType && o.GetType() != typeof(FileWithSignaturesXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"FileWithSignaturesXml", @"");
            WriteAttribute(@"ИмяПостФайла", @"", ((System.String)o.@FileName));
            {
                // A null Signatures list adds no "ЭЦППолФайл" elements, so the file element then
                // carries only its name attribute.
                System.Collections.Generic.List<System.String> a = (System.Collections.Generic.List<System.String>)((FileWithSignaturesXml)o).@Signatures;
                if (a != null) {
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementString(@"ЭЦППолФайл", @"", ((System.String)a[ia]));
                    }
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Every type is written by the direct calls above, so no callbacks are registered. The
        /// override exists because the base class declares this method abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }

}
