/*
 * Validation mode, serialized as the lowercase words always, prompt and skip.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [Serializable]
    public enum WsrtValidation
    {
        [XmlEnum("always")]
        Always,
        [XmlEnum("prompt")]
        Prompt,
        [XmlEnum("skip")]
        Skip
    }
}
