/*
 * Wraps one value of any type in Item, so readers must test its runtime type before use.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class СвУчСдТип
    {
        public object Item { get; set; }
    }
}
