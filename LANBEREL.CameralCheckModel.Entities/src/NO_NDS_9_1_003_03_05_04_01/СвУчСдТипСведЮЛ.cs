/*
 * Holds two strings, ИННЮЛ and КПП, each mapped by default to a child element of the same name.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class СвУчСдТипСведЮЛ
    {
        public string ИННЮЛ { get; set; }

        public string КПП { get; set; }
    }
}
