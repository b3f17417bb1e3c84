using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.ON_NKORSCHFDOPPOK_1_996_04_05_01_01
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
    }
}
