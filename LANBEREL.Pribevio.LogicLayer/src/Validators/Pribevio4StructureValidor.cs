/*
 * Checks that the root element of a 4 ФСС declaration contains title, section 1 and section 2
 * child elements, each named by a string given to the constructor. Regular documents are checked
 * on the passed root, with children matched by name in the given namespace. Corrections ignore the
 * passed root, take a top-level element of the document by local name and match its children by
 * local name only. The method never throws: an exception is added to errors and the result is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    /// <summary>
    /// Валидатор структуры деклараций 4 ФСС
    /// </summary>
    internal class Pribevio4StructureValidor : IPribevio4StructureValidor
    {
        private readonly string _titleElementName;
        private readonly string _section1ElementName;
        private readonly string _section2ElementName;
        private readonly string _rootElementName;
        private readonly string _xmlns;
        
        public Pribevio4StructureValidor(
            string titleElementName,
            string section1ElementName, 
            string section2ElementName,
            string rootElementName, 
            string xmlns)
        {
            _titleElementName = titleElementName;
            _section1ElementName = section1ElementName;
            _section2ElementName = section2ElementName;
            _rootElementName = rootElementName;
            _xmlns = xmlns;
        }

        #region IPribevio4StructureValidor implementation
        
        /// <summary>
        /// валидация структуры обращения по застрахованому гражданину
        /// </summary>
        public bool IsValid(
            XDocument document,
            XElement rootElement, 
            ICollection<Exception> errors,
            bool isCorrection)
        {
            // All flags start false and only the chosen branch can set them, so a document passes
            // only when all three were found.
            bool hasSection2 = false;
            bool hasSection1 = false;
            bool hasTitle = false;
            
            try
            {
                // In the regular branch the caller's rootElement is used as given and document is
                // not read. A child of the right name in another namespace does not count. A null
                // rootElement throws here and ends up in errors.
                if (!isCorrection)
                {
                    // Only existence matters: repeated title or section elements still pass.
                    hasTitle =
                        rootElement.Elements(XName.Get(_titleElementName, _xmlns)).Count() > 0;

                    hasSection2 =
                        rootElement.
                        Elements(XName.
                                 Get(_section2ElementName, _xmlns)).
                        Count() > 0;
                    
                    hasSection1 =
                        rootElement.
                        Elements(XName.Get(_section1ElementName, _xmlns)).
                        Count() > 0;
                }
                else
                {
                    // Corrections look up the root by local name, so any namespace is accepted,
                    // unlike the regular branch.
                    rootElement =
                        document.
                            Elements().
                            FirstOrDefault(e => e.Name.LocalName == _rootElementName);

                    // With no matching root all three stay false and the result is false without
                    // any error recorded.
                    if (rootElement.IsNotNull())
                    {
                        hasTitle =
                            rootElement.
                                Elements().
                                Any(e => e.Name.LocalName == _titleElementName);

                        hasSection2 =
                            rootElement.
                                Elements().
                                Any(e => e.Name.LocalName == _section2ElementName);

                        hasSection1 =
                            rootElement.
                                Elements().
                                Any(e => e.Name.LocalName == _section1ElementName);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the remaining flags false, so the document fails and the
                // cause is kept in errors.
                errors.Add(ex);
            }

            // Example: a correction whose root has a title and section 2 but no section 1 returns
            // false and leaves errors unchanged.
            return hasTitle && hasSection1 && hasSection2;
        }
        #endregion
    }
}
