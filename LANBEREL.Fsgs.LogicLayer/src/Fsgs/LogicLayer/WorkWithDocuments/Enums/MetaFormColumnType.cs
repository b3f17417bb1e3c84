/*
 * The column type, written to XML as one letter: B for Outset, Z for Value, S for Specificity and
 * V for Random.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [Serializable()]
    public enum MetaFormColumnType
    {
        [XmlEnum("B")]
        Outset,
        [XmlEnum("Z")]
        Value,
        [XmlEnum("S")]
        Specificity,
        [XmlEnum("V")]
        Random
    }
}
