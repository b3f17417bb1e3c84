using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;
using LANBEREL.Utility;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02
{
    [SerializableAttribute()]
    [XmlRootAttribute("Файл")]
    public class NO_IMUR_1_085_00_05_04_02 : AbstractDeclarationProxy<NO_IMUR_1_085_00_05_04_02>
    {
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокумент
    {

        private ФайлДокументСвНП свНПField;

        private ФайлДокументПодписант подписантField;

        private List<ФайлДокументСумНалПУ> имущАвField;

        private ФайлДокументКНД кНДField;

        private string датаДокField;

        private ФайлДокументПериод периодField;

        private string отчетГодField;

        private string кодНОField;

        private string номКоррField;

        private ФайлДокументПоМесту поМестуField;

        public ФайлДокументСвНП СвНП
        {
            get
            {
                return this.свНПField;
            }
            set
            {
                this.свНПField = value;
            }
        }

        public ФайлДокументПодписант Подписант
        {
            get
            {
                return this.подписантField;
            }
            set
            {
                this.подписантField = value;
            }
        }

        [XmlArrayItemAttribute("СумНалПУ", IsNullable = false)]
        public List<ФайлДокументСумНалПУ> ИмущАв
        {
            get
            {
                return this.имущАвField;
            }
            set
            {
                this.имущАвField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументКНД КНД
        {
            get
            {
                return this.кНДField;
            }
            set
            {
                this.кНДField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ДатаДок
        {
            get
            {
                return this.датаДокField;
            }
            set
            {
                this.датаДокField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументПериод Период
        {
            get
            {
                return this.периодField;
            }
            set
            {
                this.периодField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "gYear")]
        public string ОтчетГод
        {
            get
            {
                return this.отчетГодField;
            }
            set
            {
                this.отчетГодField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string КодНО
        {
            get
            {
                return this.кодНОField;
            }
            set
            {
                this.кодНОField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string НомКорр
        {
            get
            {
                return this.номКоррField;
            }
            set
            {
                this.номКоррField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументПоМесту ПоМесту
        {
            get
            {
                return this.поМестуField;
            }
            set
            {
                this.поМестуField = value;
            }
        }
    }
}
