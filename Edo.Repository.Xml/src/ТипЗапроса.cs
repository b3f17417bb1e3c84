using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Edo.Repository.Xml
{
    [GeneratedCode("xsd", "4.6.1055.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.roseu.org/images/stories/roaming/logical-message-v1.xsd")]
    public enum ТипЗапроса
    {
        Запрос,

        Разрыв
    }
}
