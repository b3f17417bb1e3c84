// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_03_03
{
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true)]
    public class ФайлДокументРасчетСВПерсСвСтрахЛицСвВыплСВОПССвВыплМККодКатЛиц
    {
        [XmlAttribute]
        public string Item1 { get; set; }

        [XmlAttribute]
        public string Item23 { get; set; }

        [XmlAttribute]
        public string Item12 { get; set; }

        [XmlAttribute]
        public string Item2 { get; set; }

        [XmlAttribute]
        public string Item24 { get; set; }

        [XmlAttribute]
        public string Item13 { get; set; }

        [XmlAttribute]
        public string Item5 { get; set; }

        [XmlAttribute]
        public string Item27 { get; set; }

        [XmlAttribute]
        public string Item16 { get; set; }

        [XmlAttribute]
        public string Item4 { get; set; }

        [XmlAttribute]
        public string Item26 { get; set; }

        [XmlAttribute]
        public string Item15 { get; set; }

        [XmlAttribute]
        public string Item3 { get; set; }

        [XmlAttribute]
        public string Item25 { get; set; }

        [XmlAttribute]
        public string Item14 { get; set; }

        [XmlAttribute]
        public string Item6 { get; set; }

        [XmlAttribute]
        public string Item28 { get; set; }

        [XmlAttribute]
        public string Item17 { get; set; }

        [XmlAttribute]
        public string Item7 { get; set; }

        [XmlAttribute]
        public string Item29 { get; set; }

        [XmlAttribute]
        public string Item18 { get; set; }

        [XmlAttribute]
        public string Item8 { get; set; }

        [XmlAttribute]
        public string Item30 { get; set; }

        [XmlAttribute]
        public string Item19 { get; set; }

        [XmlAttribute]
        public string Item9 { get; set; }

        [XmlAttribute]
        public string Item31 { get; set; }

        [XmlAttribute]
        public string Item20 { get; set; }

        [XmlAttribute]
        public string Item10 { get; set; }

        [XmlAttribute]
        public string Item32 { get; set; }

        [XmlAttribute]
        public string Item21 { get; set; }

        [XmlAttribute]
        public string Item11 { get; set; }

        [XmlAttribute]
        public string Item22 { get; set; }

        [XmlAttribute]
        public string Item33 { get; set; }

        [XmlAttribute]
        public string Item34 { get; set; }

        [XmlAttribute]
        public string Item36 { get; set; }

        [XmlAttribute]
        public string Item35 { get; set; }

        [XmlAttribute]
        public string Item37 { get; set; }

        [XmlAttribute]
        public string Item39 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументРасчетСВПерсСвСтрахЛицСвВыплСВОПСВыплСВДопМТКодСтрахЛиц
    {
        [XmlAttribute]
        public string Item1 { get; set; }

        [XmlAttribute]
        public string Item2 { get; set; }

        [XmlAttribute]
        public string Item3 { get; set; }

        [XmlAttribute]
        public string Item8 { get; set; }

        [XmlAttribute]
        public string Item4 { get; set; }

        [XmlAttribute]
        public string Item9 { get; set; }

        [XmlAttribute]
        public string Item5 { get; set; }

        [XmlAttribute]
        public string Item10 { get; set; }

        [XmlAttribute]
        public string Item6 { get; set; }

        [XmlAttribute]
        public string Item11 { get; set; }

        [XmlAttribute]
        public string Item7 { get; set; }

        [XmlAttribute]
        public string Item12 { get; set; }
    }

}
