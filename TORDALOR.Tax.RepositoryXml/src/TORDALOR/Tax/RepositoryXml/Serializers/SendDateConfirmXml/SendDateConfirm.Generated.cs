/*
 * Writes a SendDateConfirmXml object graph as XML with a Файл root element, with every name in the
 * empty namespace. The public Write14_Файл starts the document and hands the root to one private
 * method per type. Each of those methods writes its start tag and its attributes, then calls the
 * methods for its child objects before closing the element, so the nesting of calls follows the
 * nesting of the output. A null child object produces no element at all, while a null root
 * produces a nil Файл element. Each method accepts only the exact declared type and throws for a
 * subclass.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.SendDateConfirmXml {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterSendDateConfirmXml : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write14_Файл(object o) {
            WriteStartDocument();
            // A null root still yields a root element, written as Файл with xsi:nil set, so the
            // output is never an empty document.
            if ((o == null)) {
                WriteNullTagLiteral("Файл", "");
                return;
            }
            TopLevelElement();
            // isNullable is true only at this root call. needType is false, so the exact-type
            // check in Write13 applies to the root object.
            Write13_SendDateConfirmXml("Файл", "", ((TORDALOR.Tax.RepositoryXml.SendDateConfirmXml)(o)), true, false);
        }
        
        /// <summary>
        /// Every private writer below has the same shape. n and ns name the element. isNullable
        /// decides whether a null object leaves a nil marker or nothing. needType makes the method
        /// write an xsi:type attribute instead of rejecting other runtime types.
        /// </summary>
        private void Write13_SendDateConfirmXml(string n, string ns, TORDALOR.Tax.RepositoryXml.SendDateConfirmXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, a subclass of SendDateConfirmXml is rejected rather than
            // written as its base type. No xsi:type would be written to show what it was.
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.SendDateConfirmXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("SendDateConfirmXml", "");
            }
            WriteAttribute("ИдФайл", "", ((string)(o.FileId)));
            WriteAttribute("ВерсФорм", "", ((string)(o.FormVersion)));
            WriteAttribute("ВерсПрог", "", ((string)(o.ProgramVersion)));
            // Document is passed with isNullable false. A null Document therefore writes nothing,
            // and Файл then carries only its three attributes.
            Write11_DocumentXml("Документ", "", ((TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.DocumentXml)(o.Document)), false, false);
            WriteEndElement(o);
        }
        
        private void Write11_DocumentXml(string n, string ns, TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.DocumentXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.DocumentXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("DocumentXml", "");
            }
            // КНД is the only attribute of Документ. The four child writers that follow fix the
            // element order ОргПодт, СведПодтв, СвОтпр, СвПолДок, and reordering these calls
            // reorders the output.
            WriteAttribute("КНД", "", ((string)(o.Knd)));
            Write4_ConfirmerXml("ОргПодт", "", ((TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.ConfirmerXml)(o.Confirmer)), false, false);
            Write6_ConfirmXml("СведПодтв", "", ((TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.ConfirmXml)(o.Confirm)), false, false);
            // Sender and Recipient share one writer and differ only in the element name passed in.
            // A change to Write10 affects both СвОтпр and СвПолДок.
            Write10_SenderRecipientXml("СвОтпр", "", ((TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.SenderRecipientXml)(o.Sender)), false, false);
            Write10_SenderRecipientXml("СвПолДок", "", ((TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.SenderRecipientXml)(o.Recipient)), false, false);
            WriteEndElement(o);
        }
        
        private void Write10_SenderRecipientXml(string n, string ns, TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.SenderRecipientXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.SenderRecipientXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("SenderRecipientXml", "");
            }
            // The E-mail attribute has to come before the three participant child elements below,
            // for the same start-tag reason as in Write13.
            WriteAttribute("E-mail", "", ((string)(o.Email)));
            // The organization, person and tax-department elements are each written whenever their
            // property is set, and a null one is left out. Nothing here stops more than one of
            // them from appearing in the same element.
            Write7_OrganizationParticipantXml("ОтпрЮЛ", "", ((TORDALOR.Tax.RepositoryXml.OrganizationParticipantXml)(o.Organization)), false, false);
            Write9_PersonParticipantXml("ОтпрФЛ", "", ((TORDALOR.Tax.RepositoryXml.PersonParticipantXml)(o.Person)), false, false);
            Write3_TaxDepParticipantXml("ОтпрНО", "", ((TORDALOR.Tax.RepositoryXml.TaxDepParticipantXml)(o.Tax)), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Used both for ОтпрНО inside a sender or recipient element and for НО inside ОргПодт. It
        /// writes two attributes and no content.
        /// </summary>
        private void Write3_TaxDepParticipantXml(string n, string ns, TORDALOR.Tax.RepositoryXml.TaxDepParticipantXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.TaxDepParticipantXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("TaxDepParticipantXml", "");
            }
            WriteAttribute("КодНО", "", ((string)(o.Code)));
            WriteAttribute("НаимНО", "", ((string)(o.Name)));
            WriteEndElement(o);
        }
        
        private void Write9_PersonParticipantXml(string n, string ns, TORDALOR.Tax.RepositoryXml.PersonParticipantXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.PersonParticipantXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("PersonParticipantXml", "");
            }
            WriteAttribute("ИННФЛ", "", ((string)(o.Inn)));
            // ФИО is nested inside the person element, after its ИННФЛ attribute. A null Fio
            // writes the person element with the ИНН attribute only.
            Write8_FioXml("ФИО", "", ((TORDALOR.Tax.RepositoryXml.FioXml)(o.Fio)), false, false);
            WriteEndElement(o);
        }
        
        private void Write8_FioXml(string n, string ns, TORDALOR.Tax.RepositoryXml.FioXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.FioXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("FioXml", "");
            }
            // The name parts are written as three attributes of ФИО, in this order. A null part is
            // omitted rather than written as an empty value.
            WriteAttribute("Фамилия", "", ((string)(o.LastName)));
            WriteAttribute("Имя", "", ((string)(o.FirstName)));
            WriteAttribute("Отчество", "", ((string)(o.MiddleName)));
            WriteEndElement(o);
        }
        
        private void Write7_OrganizationParticipantXml(string n, string ns, TORDALOR.Tax.RepositoryXml.OrganizationParticipantXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.OrganizationParticipantXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("OrganizationParticipantXml", "");
            }
            WriteAttribute("НаимОрг", "", ((string)(o.Name)));
            WriteAttribute("ИННЮЛ", "", ((string)(o.Inn)));
            WriteAttribute("КПП", "", ((string)(o.Kpp)));
            WriteEndElement(o);
        }
        
        private void Write6_ConfirmXml(string n, string ns, TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.ConfirmXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.ConfirmXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ConfirmXml", "");
            }
            // Date and time are plain strings and are written exactly as given. No formatting
            // happens here, so their format is whatever the caller stored.
            WriteAttribute("ДатаОтпр", "", ((string)(o.Date)));
            WriteAttribute("ВремяОтпр", "", ((string)(o.Time)));
            // Each file becomes its own СведОтпрФайл element directly inside СведПодтв, with no
            // wrapping list element. A null list writes none. A null entry is skipped because
            // isNullable is false, so a list of three files with one null entry yields two
            // elements.
            System.Collections.Generic.List<TORDALOR.Tax.RepositoryXml.FileWithSignaturesXml> files = ((System.Collections.Generic.List<TORDALOR.Tax.RepositoryXml.FileWithSignaturesXml>)(o.Files));
            if ((files != null)) {
                for (int i = 0; (i < files.Count); i = (i + 1)) {
                    Write5_FileWithSignaturesXml("СведОтпрФайл", "", ((TORDALOR.Tax.RepositoryXml.FileWithSignaturesXml)(files[i])), false, false);
                }
            }
            WriteEndElement(o);
        }
        
        private void Write5_FileWithSignaturesXml(string n, string ns, TORDALOR.Tax.RepositoryXml.FileWithSignaturesXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.FileWithSignaturesXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("FileWithSignaturesXml", "");
            }
            WriteAttribute("ИмяПостФайла", "", ((string)(o.FileName)));
            // Each signature string becomes a separate ЭЦППолФайл text element, written after the
            // ИмяПостФайла attribute. Two signatures give two sibling elements in list order, and
            // a null list gives none.
            System.Collections.Generic.List<string> signatures = ((System.Collections.Generic.List<string>)(o.Signatures));
            if ((signatures != null)) {
                for (int i = 0; (i < signatures.Count); i = (i + 1)) {
                    WriteElementString("ЭЦППолФайл", "", ((string)(signatures[i])));
                }
            }
            WriteEndElement(o);
        }
        
        private void Write4_ConfirmerXml(string n, string ns, TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.ConfirmerXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.SendDateConfirmXml.ConfirmerXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ConfirmerXml", "");
            }
            // The spec operator element is written first, then the tax department element, and
            // either one is omitted when null. The НО element reuses the same writer as ОтпрНО.
            Write2_SpecOpPaticipantXml("СпецОперат", "", ((TORDALOR.Tax.RepositoryXml.SpecOpPaticipantXml)(o.SpecOp)), false, false);
            Write3_TaxDepParticipantXml("НО", "", ((TORDALOR.Tax.RepositoryXml.TaxDepParticipantXml)(o.TaxDep)), false, false);
            WriteEndElement(o);
        }
        
        private void Write2_SpecOpPaticipantXml(string n, string ns, TORDALOR.Tax.RepositoryXml.SpecOpPaticipantXml o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (((needType == false) 
                        && (o.GetType() != typeof(TORDALOR.Tax.RepositoryXml.SpecOpPaticipantXml)))) {
                throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("SpecOpPaticipantXml", "");
            }
            WriteAttribute("НаимОрг", "", ((string)(o.Name)));
            WriteAttribute("ИденСОС", "", ((string)(o.ID)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Nothing is registered here, since every type in this graph is written by the direct
        /// methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
