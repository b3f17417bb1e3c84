/*
 * How a cell accepts input, written to XML as 0 for forbidden, 1 for required and 2 for optional.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [Serializable()]
    public enum CellInputType
    {
        [XmlEnum("0")]
        ForbiddenToEnter,
        [XmlEnum("1")]
        Required,
        [XmlEnum("2")]
        Optional
    }
}
