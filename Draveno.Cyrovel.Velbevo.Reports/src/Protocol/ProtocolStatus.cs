/*
 * Overall protocol result, written to XML as the lowercase names given in XmlEnum.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Protocol
{
    [Serializable]
    public enum ProtocolStatus
    {
        [XmlEnum("ok")]
        Ok,
        
        [XmlEnum("notLoad")]
        NotLoad,
        
        [XmlEnum("errors")]
        Errors,
        
        [XmlEnum("warnings")]
        Warnings
    }
}
