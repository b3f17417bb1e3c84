/*
 * The row type, written to XML as one letter: C for Text, F for Fixed and M for Multiple.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [Serializable()]
    public enum MetaFormRowType
    {
        [XmlEnum("C")]
        Text,
        [XmlEnum("F")]
        Fixed,
        [XmlEnum("M")]
        Multiple
    }
}
