/*
 * How a cell value is checked, written to XML as the digits 0 to 5. The modes are none, by
 * dictionary, by range, by value list, by appendix, and by dictionary with a filter.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [Serializable()]
    public enum CellValidationMode
    {
        [XmlEnum("0")]
        NotRequired,
        [XmlEnum("1")]
        ByDictionary,
        [XmlEnum("2")]
        ByRange,
        [XmlEnum("3")]
        ByValuesList,
        [XmlEnum("4")]
        ByAppendix,
        [XmlEnum("5")]
        ByDictionaryWithFilter
    }
}
