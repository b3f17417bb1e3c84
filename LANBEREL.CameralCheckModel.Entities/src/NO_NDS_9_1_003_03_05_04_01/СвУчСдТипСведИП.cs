/*
 * Holds one ИННФЛ string, which XmlSerializer's defaults map to a child element named after the
 * property.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class СвУчСдТипСведИП
    {
        public string ИННФЛ { get; set; }
    }
}
