/*
 * Section column kind, serialized as single letters. XmlSerializer reads and writes the letter,
 * not the member name.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [Serializable]
    public enum WsrtSectionColumnType
    {
        [XmlEnum("B")]
        Header,
        [XmlEnum("Z")]
        Value,
        [XmlEnum("S")]
        Specific,
        [XmlEnum("V")]
        View
    }
}
