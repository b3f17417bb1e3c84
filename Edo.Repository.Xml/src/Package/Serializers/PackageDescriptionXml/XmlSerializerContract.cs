/*
 * Exposes the package reader, writer and serializer to XmlSerializer's lookup of precompiled
 * serializers, for the PackageDescriptionXml type only. The three tables are built lazily on first
 * access and then kept, and they share one key naming the type, root element and nullability. The
 * Reader, Writer and GetSerializer members return fresh instances on each call.
 */
namespace Edo.Repository.Xml.Package.Serializers.PackageDescriptionXml {
    using System.Xml.Serialization;
    
    #pragma warning disable 1591

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// A new reader is returned on each access, so no read state carries over between
        /// deserializations.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPackageDescriptionXml();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPackageDescriptionXml();
            }
        }
        
        /// <summary>
        /// The table is built on first access and cached; the second null check keeps a table that
        /// is already assigned instead of replacing it.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key joins the mapped type and the ТрансИнф root element with the
                    // nullable flag; it matches the root read that accepts xsi:nil.
                    _tmp["Edo.Repository.Xml.Package.PackageDescriptionXml::ТрансИнф:True:"] = "Read7_ТрансИнф";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["Edo.Repository.Xml.Package.PackageDescriptionXml::ТрансИнф:True:"] = "Write7_ТрансИнф";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add throws on a duplicate key, but the table is fresh here and holds this
                    // single entry.
                    _tmp.Add("Edo.Repository.Xml.Package.PackageDescriptionXml::ТрансИнф:True:", new Edo.Repository.Xml.Package.Serializers.PackageDescriptionXml.PackageDescriptionXmlSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact PackageDescriptionXml type qualifies; derived types and any other type
        /// return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(Edo.Repository.Xml.Package.PackageDescriptionXml))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// A new PackageDescriptionXmlSerializer is created per call, and any other type yields
        /// null.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(Edo.Repository.Xml.Package.PackageDescriptionXml))) {
                return new Edo.Repository.Xml.Package.Serializers.PackageDescriptionXml.PackageDescriptionXmlSerializer();
            }
            return null;
        }
    }
}
