/*
 * Checks a value against a list of regular expressions using XML Schema pattern rules rather than
 * .NET Regex matching. For each pattern it builds a one-type in-memory schema whose string
 * restriction carries the pattern as a facet. It then compiles that schema and lets the compiled
 * datatype parse the value. A value passes if any pattern accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Schema;

namespace LANBEREL.WpfFormEngine.Services
{
    public class PatternsValidator : IValidateItem
    {
        //значения элемента. Список регулярных выражений, описывающих значения элемента.
        IEnumerable<Regex> _patterns;

        /// <summary>
        /// Инициализирует новый экземпляр класса PatternsValidator.
        /// </summary>
        /// <param name="patterns">Список регулярных выражений, описывающих значения элемента.</param>
        public PatternsValidator(IEnumerable<Regex> patterns)
        {            
            _patterns = patterns;
        }


        /// <summary>
        /// Проверит соответствует ли данное значеине данному шаблону.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли стандарту.</returns>
        public bool Validate(string value)
        {
            // Any stops at the first accepting pattern; an empty list rejects every value.
            return _patterns.Any(e => IsMatch(e,value));          
        }

        private bool IsMatch(Regex reg, string value)
        {
            XmlSchema xmlSChema = new XmlSchema();
            System.Xml.XmlNamespaceManager xnm = new System.Xml.XmlNamespaceManager(new System.Xml.NameTable());
            xnm.AddNamespace("xs", @"http://www.w3.org/2001/XMLSchema");

            //Шаблон
            XmlSchemaSimpleType stringType_pattern = new XmlSchemaSimpleType();
            stringType_pattern.Name = "PatternType";
            XmlSchemaSimpleTypeRestriction stringTypeRestriction_pattern = new XmlSchemaSimpleTypeRestriction();
            stringTypeRestriction_pattern.BaseTypeName = new System.Xml.XmlQualifiedName("string", @"http://www.w3.org/2001/XMLSchema");
            XmlSchemaPatternFacet spf = new XmlSchemaPatternFacet();
            // Only the pattern text is taken from the Regex; its options are dropped. XSD patterns
            // are anchored to the whole value, so "ab" accepts "ab" but not "xab".
            spf.Value = reg.ToString();
            stringTypeRestriction_pattern.Facets.Add(spf);
            stringType_pattern.Content = stringTypeRestriction_pattern;
            xmlSChema.Items.Add(stringType_pattern);

            XmlSchemaSet xss = new XmlSchemaSet();
            xss.Add(xmlSChema);
            // Compile fills in stringType_pattern.Datatype, which the parse below needs. A pattern
            // that is invalid in XSD syntax throws here, outside the try.
            xss.Compile();

            //проверка            
            try
            {
                // ParseValue throws when the pattern facet rejects the value, and that exception
                // is turned into false.
                stringType_pattern.Datatype.ParseValue(value, new System.Xml.NameTable(), xnm);
                return true;
            }
            catch
            {
                return false;
            }
       }
     }
}
