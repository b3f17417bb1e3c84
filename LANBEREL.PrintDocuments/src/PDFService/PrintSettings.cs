using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
namespace LANBEREL.PrintDocuments.PDFService
{
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://quavomex/menu-xml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://quavomex/menu-xml", IsNullable = false)]
    public partial class PrintSettings
    {
        private Config[] activatorsField;

        private Config[] resolversField;

        private DocumentInfo[] documentInfoField;

        public PrintSettings LoadFrom(string pathToConfig, bool loadFromFileSystem = false)
        {
            PrintSettings result = new PrintSettings();

            using (var configStream = GetConfigStream(pathToConfig, loadFromFileSystem))
            {
                if (configStream != null)
                {
                    result = Deserialize<PrintSettings>(configStream);
                }
                return result;
            }
        }

        private static Stream GetConfigStream(string pathToConfig, bool loadFromFileSystem)
        {
            if (!loadFromFileSystem)
            {
                return typeof(PrintSettings).Assembly.GetManifestResourceStream(pathToConfig);    
            }
            else
            {
                using (var fsStream = File.OpenRead(pathToConfig))
                {
                    var resultStream = StreamLocator.GetTempStream();
                    fsStream.StreamCopyTo(resultStream);
                    resultStream.Position = 0;
                    return resultStream;
                }                
            }
        }

        private static T Deserialize<T>(Stream data) where T : class
        {
            XmlReaderSettings xmlSettings = new XmlReaderSettings { CloseInput = false };
            XmlReader dataReader = XmlReader.Create(data, xmlSettings);

            XmlSerializer deserializer = new XmlSerializer(typeof(T));
            return (T)deserializer.Deserialize(dataReader);
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Config[] Activators
        {
            get
            {
                return this.activatorsField;
            }
            set
            {
                this.activatorsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Config[] Resolvers
        {
            get
            {
                return this.resolversField;
            }
            set
            {
                this.resolversField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocumentInfo")]
        public DocumentInfo[] DocumentInfo
        {
            get
            {
                return this.documentInfoField;
            }
            set
            {
                this.documentInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://quavomex/menu-xml")]
    public partial class Config
    {
        private sbyte idField;

        private string typeField;

        private string assemblyNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AssemblyName
        {
            get
            {
                return this.assemblyNameField;
            }
            set
            {
                this.assemblyNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://quavomex/menu-xml")]
    public partial class Iterator
    {
        private Iterator iteratorField;

        private string pathField;

        private string xsltParamField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Iterator")]
        public Iterator IncludedIterator
        {
            get
            {
                return this.iteratorField;
            }
            set
            {
                this.iteratorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XsltParam
        {
            get
            {
                return this.xsltParamField;
            }
            set
            {
                this.xsltParamField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://quavomex/menu-xml")]
    public partial class GetXsltArgsType
    {
        private object[] itemsField;

        private sbyte resolverField;

        private sbyte activatorField;

        public GetXsltArgsType()
        {
            this.resolverField = ((sbyte)(1));
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Empty", typeof(object))]
        [System.Xml.Serialization.XmlElementAttribute("Iterator", typeof(Iterator))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte Activator
        {
            get
            {
                return this.activatorField;
            }
            set
            {
                this.activatorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(sbyte), "1")]
        public sbyte Resolver
        {
            get
            {
                return this.resolverField;
            }
            set
            {
                this.resolverField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://quavomex/menu-xml")]
    public partial class Key
    {
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
