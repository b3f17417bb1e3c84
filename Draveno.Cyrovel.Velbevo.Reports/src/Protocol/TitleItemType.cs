/*
 * Kinds of title items in a protocol. Each XmlEnum text equals the member name, so renaming a
 * member alone leaves the serialized text unchanged.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Protocol
{
    [Serializable]
    public enum TitleItemType
    {
        [XmlEnum("dt_send")]
        dt_send,
        [XmlEnum("dt_load")]
        dt_load,
        [XmlEnum("ko")]
        ko,
        [XmlEnum("form_code")]
        form_code,
        [XmlEnum("file")]
        file,
        [XmlEnum("form_name")]
        form_name,
        [XmlEnum("year")]
        year,
        [XmlEnum("period")]
        period,
        [XmlEnum("obj")]
        obj
    }
}
