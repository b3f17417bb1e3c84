// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02
{
    using System.Xml.Serialization;

    public partial class ФайлДокументСумНалПУРасОб
    {
        public ФайлДокументСумНалПУРасОбРасчАванПл РасчАванПл { get; set; }

        public ФайлДокументСумНалПУРасОбДанРасСтПер ДанРасСтПер { get; set; }

        [XmlAttribute]
        public ВидИмущ ВидИмущ { get; set; }
    }

}
