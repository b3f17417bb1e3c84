/*
 * Links the PackageXml transport type to its dedicated serializer classes and writes an
 * Ndfl2DescriptionXml object as an "описание" XML element. The contract answers the XmlSerializer
 * infrastructure's questions: which reader and writer to use, which method names and serializer
 * instance belong to the PackageXml mapping key, and whether a given type is handled. The writer
 * class starts at Write3_описание, which handles a null root and then hands the object to
 * Write2_Ndfl2DescriptionXml to emit its five child elements in a fixed order.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.PackageXml
{
   #pragma warning disable 1591

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation     {
        /// <summary>
        /// Each table stays null until its property is first read, then holds the cached result.
        /// </summary>
        private global::System.Collections.Hashtable readMethods = null;
        private global::System.Collections.Hashtable writeMethods = null;
        private global::System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Each read builds a new reader instance, so no reader state is shared between
        /// deserializations.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new TORDALOR.Tax.RepositoryXml.Serializers.PackageXml.XmlSerializationReaderPackageXml();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new TORDALOR.Tax.RepositoryXml.Serializers.PackageXml.XmlSerializationWriterPackageXml();
            }
        }
        
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled once and then cached; the inner null check keeps a table
                // that is already stored instead of replacing it.
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // This key must match the keys in WriteMethods and TypedSerializers exactly,
                    // because all three tables describe the same mapping.
                    _tmp["LANBEREL.Tax.Transport.Packages.Xml.PackageXml::ТрансИнф:True:"] = "Read11_ТрансИнф";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LANBEREL.Tax.Transport.Packages.Xml.PackageXml::ТрансИнф:True:"] = "Write11_ТрансИнф";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp.Add("LANBEREL.Tax.Transport.Packages.Xml.PackageXml::ТрансИнф:True:", new PackageXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override global::System.Boolean CanSerialize(global::System.Type type) {
            // The check is exact type equality, so a type derived from PackageXml returns false.
            if ((type == typeof(global::LANBEREL.Tax.Transport.Packages.Xml.PackageXml))) {
                return true;
            }
            return false;
        }
        
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            if ((type == typeof(global::LANBEREL.Tax.Transport.Packages.Xml.PackageXml))) {
                return new PackageXmlSerializer();
            }
            // Any type other than PackageXml gets null, matching the false result from
            // CanSerialize.
            return null;
        }
    }

    #pragma warning restore 1591
}

namespace TORDALOR.Tax.RepositoryXml.Serializers.Ndfl2DescriptionXml
{
    public class XmlSerializationWriterNdfl2DescriptionXml : global::System.Xml.Serialization.XmlSerializationWriter
    {
        public void Write3_описание(object o)
        {
            WriteStartDocument();
            // A null root still produces a document, containing a nil "описание" element with an
            // empty namespace.
            if (o == null) {
                WriteNullTagLiteral(@"описание", @"");
                return;
            }
            TopLevelElement();
            // The root call passes isNullable true and needType false, so no xsi:type is written
            // and the object must be exactly Ndfl2DescriptionXml.
            Write2_Ndfl2DescriptionXml(@"описание", @"", ((global::TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml)o), true, false);
        }

        void Write2_Ndfl2DescriptionXml(string n, string ns, global::TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml o, bool isNullable, bool needType)
        {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // With needType false, a subclass instance throws here instead of being written as the
            // base type.
            if (!needType && o.GetType() != typeof(global::TORDALOR.Tax.RepositoryXml.Ndfl2DescriptionXml)) throw CreateUnknownTypeException(o);
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Ndfl2DescriptionXml", @"");
            WriteElementString(@"имяФормы", @"", ((global::System.String)o.FormName));
            WriteElementString(@"КНДФормы", @"", ((global::System.String)o.Knd));
            // The integer year is converted with XmlConvert and written raw, so it is not escaped
            // as text like the string fields.
            WriteElementStringRaw(@"год", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.Year)));
            WriteElementString(@"НОПоМестуУчета", @"", ((global::System.String)o.RelayTaxDepartment));
            WriteElementString(@"НОПоМестуНахождения", @"", ((global::System.String)o.TargetTaxDepartment));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// No callbacks are registered; this writer needs none to produce its output.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }

}
