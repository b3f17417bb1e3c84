/*
 * Turns an IXsdSchema into LINQ to XML or into an XmlSchema. The conversion works only for objects
 * that also implement ISchemaWithXDocument, and it throws otherwise. ToXmlSchema serializes that
 * XDocument into memory and parses it back with XmlSchema.Read.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Extensions;
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace LANBEREL.FormInfrastructure
{
    public class SchemaConverter
    {
        /// <summary>
        /// A schema that does not implement ISchemaWithXDocument, or whose XDocumentSchema is null,
        /// causes the exception below.
        /// </summary>
        public XDocument ToXDocument(IXsdSchema xsdSchema)
        {
            ISchemaWithXDocument schemaWithXDocument = xsdSchema as ISchemaWithXDocument;
            XDocument xDocument = schemaWithXDocument.With((ISchemaWithXDocument s) => s.XDocumentSchema);
            if (xDocument.IsNull())
            {
                throw new Exception("Невозможно сконвертировать схему");
            }
            return xDocument;
        }

        public XmlSchema ToXmlSchema(IXsdSchema xsdSchema)
        {
            XDocument thisResult = ToXDocument(xsdSchema);

            using (MemoryStream memanaryStream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(memanaryStream, settings))
                {
                    thisResult.WriteTo(xmlWriter);
                }
                // The writer is disposed first, which flushes it. Rewinding is needed because
                // writing leaves the position at the end, and Read would then find no content.
                memanaryStream.Position = 0L;
                // Because a handler is passed, schema syntax errors go to it instead of being
                // thrown, and this empty handler ignores them.
                return XmlSchema.Read(memanaryStream, delegate(object sender, ValidationEventArgs args)
                {
                });
            }
        }
    }
}
