/*
 * Tells the XmlSerializer infrastructure which prepared pieces handle the Файл type. Reader and
 * Writer hand out new Файл reader and writer instances. Three lazily built tables map one type key
 * to the read method name, the write method name and a ФайлSerializer. CanSerialize and
 * GetSerializer accept only the Файл type.
 */
namespace Edo.Repository.Xml.Format.IZVPOL.Serializers.Файл
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System.Xml.Schema;
    using Edo.Repository.Xml.Format.IZVPOL;

    /// <remarks/>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
    {
        /// <summary>
        /// The three tables start null and are filled on the first access of the matching property.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                return new XmlSerializationReaderФайл();
            }
        }

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterФайл();
            }
        }

        /// <remarks/>
        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                if (this.readMethods == null)
                {
                    // The table is filled in a local variable and stored only when complete, so
                    // the field is never seen half built. If two threads race, both build a table
                    // and either one may end up stored.
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // All three tables use the same key string, so one lookup key finds the read
                    // method name, the write method name and the serializer.
                    _tmp[@"Edo.Repository.Xml.Format.IZVPOL.Файл:::False:"] = "Read16_Файл";
                    if (this.readMethods == null)
                    {
                        this.readMethods = _tmp;
                    }
                }

                return readMethods;
            }
        }

        /// <remarks/>
        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if (this.writeMethods == null)
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"Edo.Repository.Xml.Format.IZVPOL.Файл:::False:"] = "Write16_Файл";
                    if (this.writeMethods == null)
                    {
                        this.writeMethods = _tmp;
                    }
                }

                return writeMethods;
            }
        }

        /// <remarks/>
        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if (this.typedSerializers == null)
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // This table keeps one ФайлSerializer for reuse, while GetSerializer creates a
                    // new one on every call.
                    _tmp.Add(@"Edo.Repository.Xml.Format.IZVPOL.Файл:::False:", new ФайлSerializer());
                    if (this.typedSerializers == null)
                    {
                        this.typedSerializers = _tmp;
                    }
                }

                return typedSerializers;
            }
        }

        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type)
        {
            // The comparison is exact type equality, so a subclass of Файл or any other type
            // returns false.
            if (type == typeof(global::Edo.Repository.Xml.Format.IZVPOL.Файл))
            {
                return true;
            }

            return false;
        }

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            if (type == typeof(global::Edo.Repository.Xml.Format.IZVPOL.Файл))
            {
                return new ФайлSerializer();
            }

            // Any type other than exactly Файл gets null.
            return null;
        }
    }
}
