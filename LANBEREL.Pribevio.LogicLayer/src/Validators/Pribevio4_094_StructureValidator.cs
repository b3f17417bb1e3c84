/*
 * Applies the same structure check as Pribevio4_093_StructureValidator, requiring a title element
 * and a section element under the root. A normal declaration is checked in the configured
 * namespace under the given rootElement. A correction is checked by local name only, under the
 * document's top-level element found by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    //Проверяет структуру деклараций 4 ФСС 01.094
    internal class Pribevio4_094_StructureValidator : IPribevio4StructureValidor
    {
        private readonly string _sectionElementName;
        private readonly string _titleElementName;
        private readonly string _rootElementName;
        private readonly string _xmlns;

        public Pribevio4_094_StructureValidator(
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
                    // Each element must appear at least once directly under rootElement; deeper
                    // descendants are not counted.
                    hasTitle = rootElement.Elements(XName.Get(_titleElementName, _xmlns)).Count() > 0;
                    hasSection = rootElement.Elements(XName.Get(_sectionElementName, _xmlns)).Count() > 0;
                }
                else
                {
                    // The passed rootElement is replaced here, so in a correction the caller's
                    // element plays no part in the check.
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
                // A failing check, for example a null rootElement on the normal path, is recorded
                // in errors. The return value is then false, because a flag not yet set stays
                // false.
                errors.Add(ex);
            }
            // Both flags are needed: a document with a title but no section, or the reverse, is
            // rejected.
            return hasTitle && hasSection;
        }
    }
}
