/*
 * Supplies the serializer set for the Файл root type. CanSerialize and GetSerializer accept
 * exactly that type. Reader and Writer hand out the Файл-specific reader and writer. Three tables
 * map one type key to the reader entry method, the writer entry method and a ФайлSerializer
 * instance. Each table is built on its first get and cached in the fields below.
 */
namespace Edo.Repository.Xml.Format.PDOTPR.Serializers {
    using System;
    using Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл;

    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        /// <summary>
        /// Cache behind ReadMethods; null until the first get fills it, after which the same table
        /// is returned.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                // Each get builds a new reader, so no reader state carries over from one call to
                // the next.
                return new Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл.XmlSerializationReaderФайл();
            }
        }

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                // Each get builds a new writer, matching the reader property above.
                return new Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл.XmlSerializationWriterФайл();
            }
        }

        /// <remarks/>
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local first, so the field is only ever assigned a table
                // that already holds its entry.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key joins the Файл type's full name with further fields after the
                    // colons; the value names the reader method that starts a read, Read14_Файл.
                    _tmp[@"Edo.Repository.Xml.Format.PDOTPR.Файл:::False:"] = @"Read14_Файл";
                    // Second check: if the field was set in the meantime, that table is kept and
                    // this one is dropped.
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
                    // Same key as in ReadMethods, so both tables and TypedSerializers line up on
                    // one entry for Файл.
                    _tmp[@"Edo.Repository.Xml.Format.PDOTPR.Файл:::False:"] = @"Write14_Файл";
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
                    // Add would throw on a duplicate key, but the table is new and gets just this
                    // one entry.
                    _tmp.Add(@"Edo.Repository.Xml.Format.PDOTPR.Файл:::False:", new Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл.ФайлSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        /// <remarks/>
        public override bool CanSerialize(System.Type type) {
            // Exact type comparison, so a subclass of Файл is reported as not serializable.
            if ((type == typeof(Edo.Repository.Xml.Format.PDOTPR.Файл))) {
                return true;
            }
            return false;
        }

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(Edo.Repository.Xml.Format.PDOTPR.Файл))) {
                return new Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл.ФайлSerializer();
            }
            // Any other type gets null rather than an exception.
            return null;
        }
    }
}
