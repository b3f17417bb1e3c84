/*
 * Exposes the БанкТип reader, writer and serializer to XmlSerializer through
 * XmlSerializerImplementation. The three tables map the key for БанкТип to the names of the
 * top-level read and write methods and to a БанкТипSerializer instance. Each table is built on
 * first access and cached in its field. CanSerialize and GetSerializer recognise only the exact
 * БанкТип type.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.БанкТип {
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Caches behind ReadMethods, WriteMethods and TypedSerializers; each stays null until its
        /// property is first read.
        /// </summary>
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            // Each access returns a new reader, so no parsing state is shared between callers.
            get {
                return new XmlSerializationReaderБанкТип();
            }
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterБанкТип();
            }
        }
        
        /// <remarks/>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"TORDALOR.Tax.RepositoryXml.БанкТип::"] = @"Read3_БанкТип";
                    // The second null check keeps any table that another thread stored in the
                    // meantime. The getter then returns whichever table ended up in the field.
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
                    _tmp[@"TORDALOR.Tax.RepositoryXml.БанкТип::"] = @"Write3_БанкТип";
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
                    // Add, unlike the indexer used in the other two tables, throws on a duplicate
                    // key. That cannot happen here, since the new table receives a single entry.
                    _tmp.Add(@"TORDALOR.Tax.RepositoryXml.БанкТип::", new БанкТипSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.БанкТип))) {
                return true;
            }
            return false;
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Any other type, including one derived from БанкТип, gets null.
            if ((type == typeof(TORDALOR.Tax.RepositoryXml.БанкТип))) {
                return new БанкТипSerializer();
            }
            return null;
        }
    }
}
