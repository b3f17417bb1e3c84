/*
 * Models the СумНалОб element: twelve optional children of type СведСумНал, one СумНалВосст child
 * of type НДССумУпл164СумНалОбСумНалВосст, and the НалВосстОбщ attribute. Each child maps to its
 * own element name, and XmlSerializer leaves a property null whenever that element is missing.
 * Code that reads several of them, such as the four РеалТов and five Кор elements, must therefore
 * handle each null separately. Nothing in the class ties the children to one another or to the
 * attribute.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{

    public class НДССумУпл164СумНалОб
    {
        private СведСумНал реалТов18Field;

        private СведСумНал реалТов10Field;

        private СведСумНал реалТов118Field;

        private СведСумНал реалТов110Field;

        private СведСумНал реалПредИКField;

        private СведСумНал выпСМРСобField;

        private СведСумНал оплПредПостField;

        private НДССумУпл164СумНалОбСумНалВосст сумНалВосстField;

        private СведСумНал КорРеалТов18Field;

        private СведСумНал КорРеалТов10Field;

        private СведСумНал КорРеалТов118Field;

        private СведСумНал КорРеалТов110Field;

        private СведСумНал КорРеалПредИКField;

        private string налВосстОбщField;

        /// <summary>
        /// Element names keep their digits unchanged, so РеалТов18 and РеалТов118 are distinct
        /// elements; changing either string stops existing documents from matching.
        /// </summary>
        [XmlElement("РеалТов18")]
        public СведСумНал РеалТов18
        {
            get { return this.реалТов18Field; }
            set { this.реалТов18Field = value; }
        }

        [XmlElement("РеалТов10")]
        public СведСумНал РеалТов10
        {
            get { return this.реалТов10Field; }
            set { this.реалТов10Field = value; }
        }

        [XmlElement("РеалТов118")]
        public СведСумНал РеалТов118
        {
            get { return this.реалТов118Field; }
            set { this.реалТов118Field = value; }
        }

        [XmlElement("РеалТов110")]
        public СведСумНал РеалТов110
        {
            get { return this.реалТов110Field; }
            set { this.реалТов110Field = value; }
        }

        [XmlElement("РеалПредИК")]
        public СведСумНал РеалПредИК
        {
            get { return this.реалПредИКField; }
            set { this.реалПредИКField = value; }
        }

        [XmlElement("ВыпСМРСоб")]
        public СведСумНал ВыпСМРСоб
        {
            get { return this.выпСМРСобField; }
            set { this.выпСМРСобField = value; }
        }

        [XmlElement("ОплПредПост")]
        public СведСумНал ОплПредПост
        {
            get { return this.оплПредПостField; }
            set { this.оплПредПостField = value; }
        }

        /// <summary>
        /// This is the only child here that is not a СведСумНал; its three attributes are modeled
        /// by НДССумУпл164СумНалОбСумНалВосст.
        /// </summary>
        [XmlElement("СумНалВосст")]
        public НДССумУпл164СумНалОбСумНалВосст СумНалВосст
        {
            get { return this.сумНалВосстField; }
            set { this.сумНалВосстField = value; }
        }

        /// <summary>
        /// The Кор properties use uppercase backing fields, unlike those above; field names play no
        /// part in serialization.
        /// </summary>
        [XmlElement("КорРеалТов18")]
        public СведСумНал КорРеалТов18
        {
            get { return this.КорРеалТов18Field; }
            set { this.КорРеалТов18Field = value; }
        }

        [XmlElement("КорРеалТов10")]
        public СведСумНал КорРеалТов10
        {
            get { return this.КорРеалТов10Field; }
            set { this.КорРеалТов10Field = value; }
        }

        [XmlElement("КорРеалТов118")]
        public СведСумНал КорРеалТов118
        {
            get { return this.КорРеалТов118Field; }
            set { this.КорРеалТов118Field = value; }
        }

        [XmlElement("КорРеалТов110")]
        public СведСумНал КорРеалТов110
        {
            get { return this.КорРеалТов110Field; }
            set { this.КорРеалТов110Field = value; }
        }

        [XmlElement("КорРеалПредИК")]
        public СведСумНал КорРеалПредИК
        {
            get { return this.КорРеалПредИКField; }
            set { this.КорРеалПредИКField = value; }
        }

        /// <summary>
        /// НалВосстОбщ is held separately from СумНалВосст and is not recomputed from it.
        /// </summary>
        [XmlAttribute("НалВосстОбщ")]
        public string НалВосстОбщ
        {
            get { return this.налВосстОбщField; }
            set { this.налВосстОбщField = value; }
        }
    }
}
