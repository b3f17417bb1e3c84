/*
 * Writes a БанкТип object as an XML element whose Наименование and БИК values become attributes.
 * Write3_БанкТип starts the document and either writes a null-marked БанкТип element for a null
 * root or casts the object and passes it to Write2_БанкТип. Write2_БанкТип rejects any runtime
 * type other than БанкТип and emits the element.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.БанкТип {
    using System.Xml;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using TORDALOR.Tax.RepositoryXml;
    
    
    /// <remarks/>
    public class XmlSerializationWriterБанкТип : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_БанкТип(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"БанкТип", @"");
                return;
            }
            this.TopLevelElement();
            this.Write2_БанкТип(@"БанкТип", @"", ((TORDALOR.Tax.RepositoryXml.БанкТип)(o)), true, false);
        }
        
        private void Write2_БанкТип(string n, string ns, TORDALOR.Tax.RepositoryXml.БанкТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(TORDALOR.Tax.RepositoryXml.БанкТип)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            // xsi:type is added only when the caller asks for it. The root call passes needType
            // false, so the root element never carries one.
            if ((needType == true)) {
                this.WriteXsiType(@"БанкТип", @"");
            }
            this.WriteAttribute(@"Наименование", @"", ((string)(o.@Наименование)));
            this.WriteAttribute(@"БИК", @"", ((string)(o.@БИК)));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
