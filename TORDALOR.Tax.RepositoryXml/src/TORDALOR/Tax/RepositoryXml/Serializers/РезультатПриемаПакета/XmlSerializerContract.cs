/*
 * Registers the РезультатПриемаПакета reader, writer and serializer with XmlSerializer through
 * XmlSerializerImplementation. Each table maps one key for РезультатПриемаПакета to the name of
 * the top-level read or write method, or to a serializer instance. The tables are built on first
 * access and kept in fields. Only the exact РезультатПриемаПакета type is reported as
 * serializable.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.РезультатПриемаПакета {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Caches for the three tables; each stays null until its property is first read.
        /// </summary>
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            // A fresh reader per access keeps parse state from carrying over between calls.
            get {
                return new XmlSerializationReaderРезультатПриемаПакета();
            }
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterРезультатПриемаПакета();
            }
        }
        
        /// <remarks/>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value names Read6_РезультатПриемаПакета, the reader's public entry
                    // point.
                    _tmp[@"TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета:::False:"] = @"Read6_РезультатПриемаПакета";
                    // The second null check stores the table only if no other caller stored one
                    // first. The getter then returns whatever the field holds.
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <remarks/>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета:::False:"] = @"Write6_РезультатПриемаПакета";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <remarks/>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add would throw on a repeated key, but that cannot occur with a single entry
                    // in a new table.
                    _tmp.Add(@"TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета:::False:", new РезультатПриемаПакетаSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета))) {
                return true;
            }
            return false;
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Returns a new serializer on each call, and null for any other type, including
            // subclasses.
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.РезультатПриемаПакета))) {
                return new РезультатПриемаПакетаSerializer();
            }
            return null;
        }
    }
}
