/*
 * Checks an XML string against XSD schemas and collects every problem as text instead of stopping
 * at the first one. InstanceBuilder hands out a new builder each time, so schemas and text set for
 * one validation never carry into another. The caller sets schemas and XML on the builder, then
 * Validate reads the whole document once through a validating reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace LANBEREL.Utility.XSD
{
    public class XmlValidationByXsdService : IXmlValidationByXsdService
    {
        public IXmlValidationBuilder InstanceBuilder()
        {
            return new Builder();
        }

        private sealed class Builder : IXmlValidationBuilder
        {
            /// <summary>
            /// Schemas build up across SetSchemas calls and are never removed, so a builder that is
            /// reused still carries the earlier set.
            /// </summary>
            private readonly List<XmlSchema> _schemas = new List<XmlSchema>();
            private string _xml;

            public IXmlValidationBuilder SetSchemas(IEnumerable<XmlSchema> schemas)
            {
                // A null sequence is ignored and the schemas added before it stay in place.
                if (schemas != null)
                    _schemas.AddRange(schemas);
                return this;
            }

            public IXmlValidationBuilder SetXml(string xml)
            {
                _xml = xml;
                return this;
            }

            /// <summary>
            /// Every schema error and warning, and a document that cannot be read, count as errors.
            /// </summary>
            public XmlValidationResult Validate()
            {
                var errors = new List<string>();
                // With XmlResolver set to null, external references such as includes or imports
                // are not fetched.
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, XmlResolver = null };
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                foreach (var schema in _schemas)
                    settings.Schemas.Add(schema);
                settings.ValidationEventHandler += (sender, args) =>
                    errors.Add(string.Format("({0}:{1}) {2}", args.Exception.LineNumber, args.Exception.LinePosition, args.Message));
                try
                {
                    // Null text is read as an empty document, which the reader rejects for lacking
                    // a root element, so the result holds one error.
                    using (var reader = XmlReader.Create(new StringReader(_xml ?? string.Empty), settings))
                    {
                        while (reader.Read())
                        {
                        }
                    }
                }
                catch (XmlException ex)
                {
                    // Malformed XML ends the read here, and the messages gathered before it stay
                    // in the list.
                    errors.Add(ex.Message);
                }
                catch (XmlSchemaException ex)
                {
                    errors.Add(ex.Message);
                }
                return new XmlValidationResult(errors);
            }
        }
    }
}
