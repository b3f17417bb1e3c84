/*
 * Section row kind, serialized as the single letters C, F and M.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [Serializable]
    public enum WsrtSectionRowType
    {
        [XmlEnum("C")]
        ReadOnly,
        [XmlEnum("F")]
        SingleInput,
        [XmlEnum("M")]
        MultipleInput
    }
}
