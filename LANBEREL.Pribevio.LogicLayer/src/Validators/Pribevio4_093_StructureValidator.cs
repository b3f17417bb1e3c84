/*
 * Checks that a declaration XML has both a title element and a section element directly under its
 * root. For a normal declaration both are sought in the configured namespace under the caller's
 * rootElement. For a correction the method instead takes the document's top-level element by local
 * name and matches both children by local name in any namespace. Exceptions are collected into
 * errors rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    //Проверяет структуру деклараций 4 ФСС 04.094.3
    internal class Pribevio4_093_StructureValidator : IPribevio4StructureValidor
    {
        private readonly string _sectionElementName;
        private readonly string _titleElementName;
        private readonly string _rootElementName;
        private readonly string _xmlns;

        public Pribevio4_093_StructureValidator(
            string titleElementName,
            string sectionElementName,
            string rootElementName,
            string xmlns)
        {
            _sectionElementName = sectionElementName;
            _titleElementName = titleElementName;
            _rootElementName = rootElementName;
            _xmlns = xmlns;
        }

        public bool IsValid(XDocument document, XElement rootElement, ICollection<Exception> errors, bool isCorrection)
        {
            bool hasTitle = false,
                 hasSection = false;
            try
            {
                if (!isCorrection)
                {
                    // The document passes only if each element appears at least once; the number
                    // of occurrences beyond that does not matter.
                    hasTitle = rootElement.Elements(XName.Get(_titleElementName, _xmlns)).Count() > 0;
                    hasSection = rootElement.Elements(XName.Get(_sectionElementName, _xmlns)).Count() > 0;
                }
                else
                {
                    // If the top-level element's local name differs from _rootElementName, both
                    // flags stay false.
                    rootElement =
                        document.
                            Elements().
                            FirstOrDefault(e => e.Name.LocalName == _rootElementName);

                    if (rootElement.IsNotNull())
                    {
                        hasTitle = rootElement.Elements().Any(e => e.Name.LocalName == _titleElementName);
                        hasSection = rootElement.Elements().Any(e => e.Name.LocalName == _sectionElementName);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the title check throws, hasSection is never set. If only the section check
                // throws, hasTitle may be true but hasSection stays false. Either way the method
                // returns false.
                errors.Add(ex);
            }
            return hasTitle && hasSection;
        }
    }
}
