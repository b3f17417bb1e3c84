/*
 * Checks that a declaration XML has a title element directly under its root, reporting failures
 * through errors instead of throwing. For a normal declaration it looks under the caller's
 * rootElement for the title in the configured namespace. For a correction it ignores that
 * argument, takes the document's top-level element if its local name matches, and accepts a title
 * with that local name in any namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    /// <summary>
    /// Валидация структуры обычных деклараций 4-ФСС 04.093.2
    /// </summary>
    internal class Pribevio4_092_StructureValidor : IPribevio4StructureValidor
    {
        private readonly string _titleElementName;
        private readonly string _rootElementName;
        private readonly string _xmlns;

        public Pribevio4_092_StructureValidor(
            string titleElementName,
            string rootElementName,
            string xmlns)
        {
            _titleElementName = titleElementName;
            _rootElementName = rootElementName;
            _xmlns = xmlns;
        }

        public bool IsValid(XDocument document, XElement rootElement, ICollection<Exception> errors, bool isCorrection)
        {
            var validResult = false;

            try
            {
                if (!isCorrection)
                {
                    validResult = rootElement.Elements(XName.Get(_titleElementName, _xmlns)).Count() > 0;
                }
                else
                {
                    // XDocument.Elements yields only the single top-level element, so a matching
                    // root nested deeper is not found and the result stays false.
                    rootElement =
                        document.
                            Elements().
                            FirstOrDefault(e => e.Name.LocalName == _rootElementName);

                    if (rootElement.IsNotNull())
                    {
                        validResult = rootElement.Elements().Any(e => e.Name.LocalName == _titleElementName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null rootElement on the normal path, is added to errors
                // and the method returns false.
                errors.Add(ex);
            }
            return validResult;
        }
    }
}
