/*
 * Makes the СтатусПриемаТип serializer available to XmlSerializer through
 * XmlSerializerImplementation. Its tables map the СтатусПриемаТип key to the top-level method
 * names Read2_СтатусПриемаТип and Write2_СтатусПриемаТип, and to a СтатусПриемаТипSerializer. Each
 * table is built on first access and cached. CanSerialize and GetSerializer answer only for the
 * exact СтатусПриемаТип type.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.СтатусПриемаТип {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Null until first access; after that, each property returns the same cached table.
        /// </summary>
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            // A new reader is created each time, so callers never share reader state.
            get {
                return new XmlSerializationReaderСтатусПриемаТип();
            }
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterСтатусПриемаТип();
            }
        }
        
        /// <remarks/>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key follows the same pattern as in the БанкТип contract, and the value
                    // names the reader's top-level method.
                    _tmp[@"TORDALOR.Tax.RepositoryXml.СтатусПриемаТип::"] = @"Read2_СтатусПриемаТип";
                    // The second check lets a table stored by a concurrent caller win; this getter
                    // then returns the stored one.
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
                    _tmp[@"TORDALOR.Tax.RepositoryXml.СтатусПриемаТип::"] = @"Write2_СтатусПриемаТип";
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
                    // Add on a fresh table with a single key never reaches the duplicate-key
                    // exception.
                    _tmp.Add(@"TORDALOR.Tax.RepositoryXml.СтатусПриемаТип::", new СтатусПриемаТипSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.СтатусПриемаТип))) {
                return true;
            }
            return false;
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Any other type, enum or not, gets null.
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.СтатусПриемаТип))) {
                return new СтатусПриемаТипSerializer();
            }
            return null;
        }
    }
}
