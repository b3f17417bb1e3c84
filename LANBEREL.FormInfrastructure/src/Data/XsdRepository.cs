/*
 * Loads XSD schemas stored as embedded resources of the assembly of this object's runtime type.
 * Load parses the named main schema, follows its xs:include chain through FillIncludeSchemas, and
 * adds each schema named by the main schema's xs:import elements, flagging each as include or
 * import. Every parse goes through GetSchemaStream, whose lookup function the second constructor
 * can replace. GetSchemaStreams instead returns raw resource streams for the main schema plus
 * every schema reachable through xs:import, collected recursively by GetImportShemaNames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.Data.XSDRepository;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.FormInfrastructure.Data
{
    public class XsdRepository : IXsdRepository
    {
        /// <summary>
        /// Resource source for both stream functions, set by the parameterless constructor, which
        /// every constructor runs.
        /// </summary>
        private System.Reflection.Assembly _assembly;

        /// <summary>
        /// Default lookup behind GetSchemaStream: takes the first name in GetManifestResourceNames
        /// order that ends with xsdName, so "main.xsd" matches "Asm.Schemas.main.xsd"; when none
        /// matches it throws NullReferenceException with the formatted XSD_SchemaNotFound message.
        /// </summary>
        private Func<string, System.Reflection.Assembly, Stream> GetStreamFunc = (xsdName, assembly) =>
        {
            string fileResource =
                assembly.GetManifestResourceNames().FirstOrDefault(e => e.EndsWith(xsdName));

            if (string.IsNullOrEmpty(fileResource))
                throw new NullReferenceException(string.Format(Resources.XSD_SchemaNotFound, xsdName));

            Stream stream = assembly.GetManifestResourceStream(fileResource);
            stream.Position = 0;

            return stream;
        };

        /// <summary>
        /// Default lookup behind GetSchemaStreams, which the second constructor leaves in place.
        /// Returns freshly opened resource streams, the main schema first and then the import names
        /// in the order GetImportShemaNames found them; the caller owns every returned stream.
        /// </summary>
        private Func<string, System.Reflection.Assembly, IEnumerable<Stream>> GetStreamsFunc = (xsdName, assembly) =>
        {
            var fileResource = assembly.GetManifestResourceNames().FirstOrDefault(e => e.EndsWith(xsdName));

            if (string.IsNullOrEmpty(fileResource))
                throw new NullReferenceException(string.Format(Resources.XSD_SchemaNotFound, xsdName));

            var mainStream = assembly.GetManifestResourceStream(fileResource);
            mainStream.Position = 0;
            // The prefix left after removing xsdName, for example "Asm.Schemas." from
            // "Asm.Schemas.main.xsd"; each import name is appended to it, so imported files must
            // be resources under the same prefix.
            var basePath = fileResource.Replace(xsdName, "");
            var schemas  = new List<string>();

            // Seeding the list with the main name makes the import walk skip it if some schema
            // imports it back.
            schemas.Add(xsdName);
            GetImportShemaNames(mainStream, basePath, assembly, schemas);

            // ToList opens all streams here rather than lazily when the caller enumerates.
            return schemas.Select(t =>
            {
                var stream = assembly.GetManifestResourceStream(string.Format("{0}{1}", basePath, t));
                stream.Position = 0;
                return stream;
            }).ToList();
        };

        public XsdRepository()
        {
            _assembly = this.GetType().Assembly;
        }

        /// <summary>
        /// Only GetSchemaStream uses the given function; GetSchemaStreams still reads from the
        /// assembly.
        /// </summary>
        public XsdRepository(Func<string, Stream> getStreamFunc) : this()
        {
            // Load and FillIncludeSchemas also read through GetSchemaStream, so they use this
            // function too; the assembly argument is ignored.
            GetStreamFunc = (xsdName, assembly) => getStreamFunc(xsdName);
        }
        
        public IEnumerable<IXsdSchema> Load(string xsdName)
        {
            var inspectedSchemas    = new List<IXsdSchema>();
            // Parsed without alias links, so the main schema always takes the isMain constructor
            // with isMain true.
            var mainSchema          = GetSchemaElementByName(xsdName, isMain: true);
            var includeSchemas      = new Dictionary<string, IXsdSchema>();

            // Storing the main schema under xsdName first means an include naming it by the same
            // string is skipped instead of parsed again.
            includeSchemas.Add(xsdName, mainSchema);

            var namespacesWithAlias = mainSchema.AliasToNamespaceLinks;
            var includeSchemasNames = mainSchema.IncludedSchemasElements;

            // Top-level includes are resolved with the main schema's aliases; deeper levels use
            // each included schema's own aliases.
            FillIncludeSchemas(includeSchemasNames, namespacesWithAlias, includeSchemas);
            inspectedSchemas.AddRange(includeSchemas.Values);

            // Only the main schema's own imports are added, after all includes; they are not
            // checked for duplicates and their own includes and imports are not followed.
            foreach (var importElement in mainSchema.ImportSchemaElements)
            {
                // Parsed with the main schema's alias links; when those are empty it falls back to
                // the isMain constructor with isMain false.
                var importSchema = GetSchemaElementByName(importElement.SchemaName, namespacesWithAlias);
                importSchema.IsImport = true;

                //Добавляем файлы из import элемента в список
                inspectedSchemas.Add(importSchema);
            }

            return inspectedSchemas;
        }

        /// <summary>
        /// Walks includes depth first. A schema name already present is skipped, so each schema is
        /// parsed and walked once.
        /// </summary>
        public void FillIncludeSchemas(IEnumerable<IIncludeSchemaInfo> includes, IEnumerable<XsdSchema.AliasToNamespaceLink> namespacesWithAlias, IDictionary<string, IXsdSchema> schemasDictionary)
        {
            // A null dictionary is replaced by a local one, so the caller gets no results back
            // through this parameter.
            if (schemasDictionary == null)
            {
                schemasDictionary = new Dictionary<string, IXsdSchema>();
            }

            foreach (var includeSchema in includes)
            {
                // Keys are the raw schemaLocation strings, so "a.xsd" and "dir/a.xsd" count as
                // different keys.
                if (schemasDictionary.ContainsKey(includeSchema.SchemaName))
                    continue;

                // With the default lookup, a name that ends no resource name throws
                // NullReferenceException and aborts the whole Load.
                var schema = GetSchemaElementByName(includeSchema.SchemaName, namespacesWithAlias);

                schema.IsInclude = true;

                schemasDictionary.Add(includeSchema.SchemaName, schema);

                var includedSchemas = schema.IncludedSchemasElements;
                var aliases = schema.AliasToNamespaceLinks;

                // Nested includes are resolved with this schema's own aliases, not the parent's.
                if (includedSchemas != null)
                    FillIncludeSchemas(includedSchemas, aliases, schemasDictionary);
            }
        }
        
        public Stream GetSchemaStream(string xsdName)
        {
            return GetStreamFunc(xsdName, this._assembly);
        }

        public IEnumerable<Stream> GetSchemaStreams(string xsdName)
        {
            return GetStreamsFunc(xsdName, this._assembly);
        }

        /// <summary>
        /// Collects, depth first, the schemaLocation of each xs:import directly under the root
        /// xs:schema of the stream and of every newly found import, appending to schemas in
        /// discovery order. Only names not yet in schemas are followed, which also stops import
        /// cycles; xs:include elements are not read here.
        /// </summary>
        private static void GetImportShemaNames(Stream stream, string basePath, System.Reflection.Assembly assembly, List<string> schemas)
        {
            // Parses from the start regardless of how the caller left the stream.
            stream.Position = 0;

            using (var mainSchemaReader = XmlReader.Create(stream))
            {
                var mainDocument = XDocument.Load(mainSchemaReader);
                var xsNamespaceName = XNamespace.Get("http://www.w3.org/2001/XMLSchema");

                // A root that is not xs:schema in the XML Schema namespace, or an import without
                // an unprefixed schemaLocation attribute, yields null and makes this throw; Except
                // also removes duplicates within this file.
                var newElements = mainDocument.Element(xsNamespaceName + "schema")
                                           .Elements(xsNamespaceName + "import")
                                           .Select(sType => sType.Attribute("schemaLocation").Value)
                                           .Except(schemas).ToList();

                // Names are recorded before recursing so nested files treat them as already known.
                schemas.AddRange(newElements);

                foreach(var include in newElements)
                {
                    // The schemaLocation value is appended unchanged to basePath to form the
                    // resource name.
                    var importStream = assembly.GetManifestResourceStream(string.Format("{0}{1}", basePath, include));
                    importStream.Position = 0;

                    GetImportShemaNames(importStream, basePath, assembly, schemas);

                    // Each import stream is closed once its subtree is walked; GetStreamsFunc
                    // opens the returned streams again afterwards.
                    importStream.Close();
                }
            }
        }

        /// <summary>
        /// Parses one schema through GetSchemaStream and disposes the stream; non-empty links
        /// select the links constructor and isMain is then ignored, otherwise the isMain
        /// constructor is used.
        /// </summary>
        private IXsdSchema GetSchemaElementByName(string xsdName, IEnumerable<XsdSchema.AliasToNamespaceLink> links = null, bool isMain = false)
        {
            using (var schemaStream = this.GetSchemaStream(xsdName))
            {
                using (var mainSchemaReader = XmlReader.Create(schemaStream))
                {
                    var mainDocument = XDocument.Load(mainSchemaReader);
                    var schemaObj = (links == null || links.Count() == 0) ? new XsdSchema(mainDocument, isMain) : new XsdSchema(mainDocument, links);

                    return schemaObj;
                }
            }
        }
    }
}
