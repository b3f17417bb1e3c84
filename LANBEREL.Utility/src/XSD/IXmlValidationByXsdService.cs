using System.Collections.Generic;
using System.Xml.Schema;

namespace LANBEREL.Utility.XSD
{
    /// <summary>
    /// Проверка XML по XSD-схемам
    /// </summary>
    public interface IXmlValidationByXsdService
    {
        /// <summary>
        /// Новая проверка: задаются схемы и документ, затем вызывается Validate.
        /// </summary>
        IXmlValidationBuilder InstanceBuilder();
    }

    public interface IXmlValidationBuilder
    {
        IXmlValidationBuilder SetSchemas(IEnumerable<XmlSchema> schemas);

        IXmlValidationBuilder SetXml(string xml);

        XmlValidationResult Validate();
    }

    /// <summary>
    /// Итог проверки: документ корректен, если нет ни одной ошибки.
    /// </summary>
    public class XmlValidationResult
    {
        public XmlValidationResult(IList<string> errors)
        {
            Errors = errors;
        }

        public IList<string> Errors { get; private set; }

        public bool IsValid
        {
            get { return Errors.Count == 0; }
        }
    }
}
