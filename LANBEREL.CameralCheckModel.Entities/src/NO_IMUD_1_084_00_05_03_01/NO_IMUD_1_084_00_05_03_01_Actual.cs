using System;
using LANBEREL.Utility.Extensions;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументСумНалПУРасОбДанРас1
    {

        private ФайлДокументСумНалПУРасОбДанРасСведСтИнв cведСтИнвField;

        private ФайлДокументСумНалПУРасОбДанРасСведСтКад cведСтКадField;

        private string номКадЗданField;

        private string номКадПомField;

        private string кодНалЛьгField;

        private string долСтField;

        private string кодЛгПНСField;

        private string налСтавField;

        private string коэфКField;

        [System.Xml.Serialization.XmlElementAttribute("СведСтИнв")]
        public ФайлДокументСумНалПУРасОбДанРасСведСтИнв СведСтИнв
        {
            get
            {
                return this.cведСтИнвField;
            }
            set
            {
                this.cведСтИнвField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("СведСтКад")]
        public ФайлДокументСумНалПУРасОбДанРасСведСтКад СведСтКад
        {
            get
            {
                return this.cведСтКадField;
            }
            set
            {
                this.cведСтКадField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКадЗдан
        {
            get
            {
                return this.номКадЗданField;
            }
            set
            {
                this.номКадЗданField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКадПом
        {
            get
            {
                return this.номКадПомField;
            }
            set
            {
                this.номКадПомField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНалЛьг
        {
            get
            {
                return this.кодНалЛьгField;
            }
            set
            {
                this.кодНалЛьгField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолСт
        {
            get
            {
                return this.долСтField;
            }
            set
            {
                this.долСтField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгПНС
        {
            get
            {
                return this.кодЛгПНСField;
            }
            set
            {
                this.кодЛгПНСField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалСтав
        {
            get
            {
                return this.налСтавField;
            }
            set
            {
                this.налСтавField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КоэфК
        {
            get
            {
                return this.коэфКField;
            }
            set
            {
                this.коэфКField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументСумНалПУРасОбДанРасСведСтИнв
    {

        private string стИмущИField;

        private string стИмущНеоблИField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущИ
        {
            get
            {
                return this.стИмущИField;
            }
            set
            {
                this.стИмущИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущНеоблИ
        {
            get
            {
                return this.стИмущНеоблИField;
            }
            set
            {
                this.стИмущНеоблИField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументСумНалПУРасОбДанРасСведСтКад
    {

        private string стИмущКField;

        private string стИмущНеоблКField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущК
        {
            get
            {
                return this.стИмущКField;
            }
            set
            {
                this.стИмущКField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущНеоблК
        {
            get
            {
                return this.стИмущНеоблКField;
            }
            set
            {
                this.стИмущНеоблКField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументСумНалПУРасОбНалПер1
    {

        private string налБазаField;

        private string сумНалИсчислField;

        private string сумАвИсчислField;

        private string кодЛгУменField;

        private string сумЛгУменField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБаза
        {
            get
            {
                return this.налБазаField;
            }
            set
            {
                this.налБазаField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумНалИсчисл
        {
            get
            {
                return this.сумНалИсчислField;
            }
            set
            {
                this.сумНалИсчислField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумАвИсчисл
        {
            get
            {
                return this.сумАвИсчислField;
            }
            set
            {
                this.сумАвИсчислField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгУмен
        {
            get
            {
                return this.кодЛгУменField;
            }
            set
            {
                this.кодЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумЛгУмен
        {
            get
            {
                return this.сумЛгУменField;
            }
            set
            {
                this.сумЛгУменField = value;
            }
        }
    }
}
