#region using

using System;
using System.Xml.Serialization;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Repository.Properties;
using LANBEREL.Utility.Extensions;

#endregion using

namespace LANBEREL.Tax.Transport.Xml
{
    #region uncategorized

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum регистрацияАбонентДействие
    {

        блокировать,

        разблокировать,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum регистрацияАбонентКатегория
    {

        НП,

        УП,
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum регистрацияАбонентМаршрутДействие
    {

        блокировать,

        разблокировать,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum регистрацияАбонентМаршрутИнспекцияДействие
    {

        блокировать,

        разблокировать,
    }

    #endregion
}

namespace TORDALOR.Tax.RepositoryXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    public enum СтатусПриемаТип
    {

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
}
