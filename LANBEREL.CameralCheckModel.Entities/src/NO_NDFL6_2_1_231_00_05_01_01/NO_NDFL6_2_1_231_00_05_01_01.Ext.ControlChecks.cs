// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_01_01
{
    using System.Xml.Serialization;

    public partial class СведВыч
    {
        [XmlAttribute]
        public decimal СумВычет { get; set; }
    }

}
