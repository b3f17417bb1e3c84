/*
 * Writes an АбонентТип object as a single XML element named АбонентТип, carrying its Наименование
 * and ИНН values as attributes. Write3_АбонентТип is the public entry point: it starts the
 * document, handles a null root, and casts a non-null object before passing it to
 * Write2_АбонентТип, which checks the runtime type and emits the element.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.АбонентТип {
    using System.Xml;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using TORDALOR.Tax.RepositoryXml;
    
    
    /// <remarks/>
    public class XmlSerializationWriterАбонентТип : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_АбонентТип(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                // A null root still produces a complete document, holding one null-marked
                // АбонентТип element.
                this.WriteNullTagLiteral(@"АбонентТип", @"");
                return;
            }
            this.TopLevelElement();
            this.Write2_АбонентТип(@"АбонентТип", @"", ((TORDALOR.Tax.RepositoryXml.АбонентТип)(o)), true, false);
        }
        
        private void Write2_АбонентТип(string n, string ns, TORDALOR.Tax.RepositoryXml.АбонентТип o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, only the exact АбонентТип type is accepted, and a derived
            // instance throws, because no xsi:type would be written to name it.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(TORDALOR.Tax.RepositoryXml.АбонентТип)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"АбонентТип", @"");
            }
            this.WriteAttribute(@"Наименование", @"", ((string)(o.@Наименование)));
            this.WriteAttribute(@"ИНН", @"", ((string)(o.@ИНН)));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
