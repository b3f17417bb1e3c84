/*
 * Names the W3C XML Schema namespace and the strings that schema-reading code matches against:
 * schema element and attribute local names, fixed attribute values and built-in type names. Every
 * member is an immutable string, char or XNamespace, so the class holds no changing state. Adding
 * XSD_NAMESPACE to a local name builds a full XName. For example, XSD_NAMESPACE + XSD_ELEMENT
 * names the schema's element element, while LocalName checks use the bare strings.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XSD
{
    public static class XSDNamespace
    {
        /// <summary>
        /// A schema using any prefix, such as xs or xsd, resolves to this same XNamespace, so
        /// lookups by XName work whatever prefix the file chose.
        /// </summary>
        public static readonly XNamespace XSD_NAMESPACE = "http://www.w3.org/2001/XMLSchema";
        //split char
        public static readonly char XSD_SPLITTER = ':';
        /// <summary>
        /// Namespace declarations are attributes named xmlns or xmlns:prefix; split on
        /// XSD_SPLITTER, xmlns:xs declares the prefix xs.
        /// </summary>
        public static readonly string XSD_PREFIX = "xmlns";
        //XSD element names
        public static readonly string XSD_SHEMA = "schema";
        public static readonly string XSD_ELEMENT = "element";
        public static readonly string XSD_ATTRIBUTE = "attribute";
        public static readonly string XSD_ATTRIBUTEGROUP = "attributeGroup";
        public static readonly string XSD_GROUP = "group";
        /// <summary>
        /// maxOccurs can hold XSD_VALUE_UNBOUNDED instead of a number, so its value cannot always
        /// be parsed as an integer.
        /// </summary>
        public static readonly string XSD_MAXOCCURS = "maxOccurs";
        public static readonly string XSD_MINOCCURS = "minOccurs";
        public static readonly string XSD_NAME = "name";
        public static readonly string XSD_USE = "use";
        public static readonly string XSD_ANNOTATION = "annotation";
        public static readonly string XSD_DOCUMENTATION = "documentation";
        public static readonly string XSD_APPINFO = "appinfo";
        public static readonly string XSD_TYPE = "type";
        public static readonly string XSD_SIMPLETYPE = "simpleType";
        public static readonly string XSD_COMPLEXTYPE = "complexType";
        public static readonly string XSD_UNION = "union";
        public static readonly string XSD_SEQUENCE = "sequence";
        public static readonly string XSD_CHOICE = "choice";
        public static readonly string XSD_ALL = "all";
        public static readonly string XSD_ANY = "any";
        public static readonly string XSD_ANYATTRIBUTE = "anyAttribute";
        public static readonly string XSD_REF = "ref";
        public static readonly string XSD_COMPLEXCONTENT = "complexContent";
        /// <summary>
        /// Facet names from here to XSD_MAXEXCLUSIVE appear inside a restriction, and each keeps
        /// its limit in a value attribute, as in maxLength value="10".
        /// </summary>
        public static readonly string XSD_PATTERN = "pattern";
        public static readonly string XSD_ENUMERATION = "enumeration";
        public static readonly string XSD_EXTENSION = "extension";
        public static readonly string XSD_TOTALDIGITS = "totalDigits";
        public static readonly string XSD_FRACTIONDIGITS = "fractionDigits";
        public static readonly string XSD_MINLENGTH = "minLength";
        public static readonly string XSD_LENGTH = "length";
        public static readonly string XSD_MAXLENGTH = "maxLength";
        /// <summary>
        /// Inclusive bounds admit the limit and exclusive ones don't: minInclusive 0 accepts 0,
        /// while minExclusive 0 rejects it.
        /// </summary>
        public static readonly string XSD_MININCLUSIVE = "minInclusive";
        public static readonly string XSD_MAXINCLUSIVE = "maxInclusive";
        public static readonly string XSD_MINEXCLUSIVE = "minExclusive";
        public static readonly string XSD_MAXEXCLUSIVE = "maxExclusive";
        public static readonly string XSD_RESTRICTION = "restriction";
        public static readonly string XSD_BASE = "base";
        public static readonly string XSD_MEMBETTYPES = "memberTypes";
        public static readonly string XSD_FIELD = "field";
        public static readonly string XSD_INCLUDE = "include";
        public static readonly string XSD_IMPORT = "import";
        public static readonly string XSD_VALUE = "value";
        public static readonly string XSD_VALUE_UNBOUNDED = "unbounded";
        public static readonly string XSD_VALUE_REQUIRED = "required";
        public static readonly string XSD_VALUE_OPTIONAL = "optional";
        /// <summary>
        /// xs:boolean also accepts 1 and 0, which these two strings do not cover.
        /// </summary>
        public static readonly string XSD_VALUE_TRUE = "true";
        public static readonly string XSD_VALUE_FALSE = "false";
        /// <summary>
        /// Built-in type names are local names only, so a reference such as type="xs:date" matches
        /// them after splitting on XSD_SPLITTER, which leaves "date".
        /// </summary>
        public static readonly string XSD_TYPE_STRING = "string";
        public static readonly string XSD_TYPE_INT = "int";
        /// <summary>
        /// Being const, this value and XSD_TYPE_DECIMAL can serve as switch case labels, unlike the
        /// static readonly members, and they are copied into callers at compile time.
        /// </summary>
        public const string XSD_TYPE_INTEGER = "integer";
        public static readonly string XSD_TYPE_BOOLEAN = "boolean";
        public static readonly string XSD_TYPE_FLOAT = "float";
        public static readonly string XSD_TYPE_DOUBLE = "double";
        public static readonly string XSD_TYPE_DURATION = "duration";
        public static readonly string XSD_TYPE_DATETIME = "dateTime";
        public static readonly string XSD_TYPE_TIME = "time";
        public static readonly string XSD_TYPE_DATE = "date";
        public static readonly string XSD_TYPE_GYEARMONTH = "gYearMonth";
        public static readonly string XSD_TYPE_GYEAR = "gYear";
        public static readonly string XSD_TYPE_GMONTHDAY = "gMonthDay";
        public static readonly string XSD_TYPE_GDAY = "gDay";
        public static readonly string XSD_TYPE_GMONTH = "gMonth";
        public const string XSD_TYPE_DECIMAL = "decimal";
        public static readonly string XSD_TYPE_UNSIGNEDLONG = "unsignedLong";
    }
}
