using System.Xml.Serialization;
using System.Diagnostics;
using System.CodeDom.Compiler;

// 
// Этот исходный код был автоматически создан с помощью xsd, версия=4.6.1055.0.
// 

namespace LANBEREL.Fsgs.Repository.Xml
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [XmlType(AnonymousType = true)]
    public class рассылкаШаблонов
    {
        private рассылкаШаблоновШаблон[] шаблонField;

        [System.Xml.Serialization.XmlElementAttribute("шаблон")]
        public рассылкаШаблоновШаблон[] шаблон
        {
            get
            {
                return this.шаблонField;
            }
            set
            {
                this.шаблонField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true)]
    public class рассылкаШаблоновШаблон
    {

        private string файлField;

        private string кодField;

        private string версияField;

        private string имяField;

        private string тОГСField;

        private System.DateTime датаНачалаДействияField;

        private bool датаНачалаДействияFieldSpecified;

        private System.DateTime датаОкончанияДействияField;

        private bool датаОкончанияДействияFieldSpecified;

        private System.DateTime датаВремяЗагрузкиField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string файл
        {
            get
            {
                return this.файлField;
            }
            set
            {
                this.файлField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string код
        {
            get
            {
                return this.кодField;
            }
            set
            {
                this.кодField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string версия
        {
            get
            {
                return this.версияField;
            }
            set
            {
                this.версияField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                this.имяField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТОГС
        {
            get
            {
                return this.тОГСField;
            }
            set
            {
                this.тОГСField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime датаНачалаДействия
        {
            get
            {
                return this.датаНачалаДействияField;
            }
            set
            {
                this.датаНачалаДействияField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool датаНачалаДействияSpecified
        {
            get
            {
                return this.датаНачалаДействияFieldSpecified;
            }
            set
            {
                this.датаНачалаДействияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime датаОкончанияДействия
        {
            get
            {
                return this.датаОкончанияДействияField;
            }
            set
            {
                this.датаОкончанияДействияField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool датаОкончанияДействияSpecified
        {
            get
            {
                return this.датаОкончанияДействияFieldSpecified;
            }
            set
            {
                this.датаОкончанияДействияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime датаВремяЗагрузки
        {
            get
            {
                return this.датаВремяЗагрузкиField;
            }
            set
            {
                this.датаВремяЗагрузкиField = value;
            }
        }
    }
}
