using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;


namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF6_1_053_00_05_03_01
{
    /// <remarks/>
    [XmlType(AnonymousType = true)]
    [Serializable]
    [DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    public class ФайлДокументЦелИспНПФПоступилоЦелПост
    {
        private ДанТекПред целВзносField;

        private ДанТекПред целОтчислField;

        private List<ДанТекПредДоп> допНаимField;

        private string сумТекField;

        private string сумПредField;

        public ФайлДокументЦелИспНПФПоступилоЦелПост()
        {
            допНаимField = new List<ДанТекПредДоп>();
            целОтчислField = new ДанТекПред();
            целВзносField = new ДанТекПред();
        }

        public ДанТекПред ЦелВзнос
        {
            get
            {
                return целВзносField;
            }
            set
            {
                целВзносField = value;
            }
        }

        public ДанТекПред ЦелОтчисл
        {
            get
            {
                return целОтчислField;
            }
            set
            {
                целОтчислField = value;
            }
        }

        /// <remarks/>
        [XmlElement("ДопНаим")]
        public List<ДанТекПредДоп> ДопНаим
        {
            get
            {
                return допНаимField;
            }
            set
            {
                допНаимField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string СумТек
        {
            get
            {
                return сумТекField;
            }
            set
            {
                сумТекField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string СумПред
        {
            get
            {
                return сумПредField;
            }
            set
            {
                сумПредField = value;
            }
        }
    }


    /// <remarks/>
    [XmlType(AnonymousType = true)]
    [Serializable]
    [DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    public class ФайлДокументЦелИспНПФИспользовано
    {
        private ФайлДокументЦелИспНПФИспользованоРасхСодУпр расхСодУпрField;

        private ДанТекПред расхРеклField;

        private ДанТекПред расхПредстField;

        private ДанТекПред расхПриобОснСрField;

        private ДанТекПред расхОбеспНПОField;

        private ДанТекПред расхОбеспОПСField;

        private ДанТекПред прочееField;

        private List<ДанТекПредДоп> допНаимField;

        private string сумТекField;

        private string сумПредField;

        public ФайлДокументЦелИспНПФИспользовано()
        {
            допНаимField = new List<ДанТекПредДоп>();
            прочееField = new ДанТекПред();
            расхОбеспОПСField = new ДанТекПред();
            расхОбеспНПОField = new ДанТекПред();
            расхПриобОснСрField = new ДанТекПред();
            расхПредстField = new ДанТекПред();
            расхРеклField = new ДанТекПред();
            расхСодУпрField = new ФайлДокументЦелИспНПФИспользованоРасхСодУпр();
        }

        public ФайлДокументЦелИспНПФИспользованоРасхСодУпр РасхСодУпр
        {
            get
            {
                return расхСодУпрField;
            }
            set
            {
                расхСодУпрField = value;
            }
        }

        public ДанТекПред РасхРекл
        {
            get
            {
                return расхРеклField;
            }
            set
            {
                расхРеклField = value;
            }
        }

        public ДанТекПред РасхПредст
        {
            get
            {
                return расхПредстField;
            }
            set
            {
                расхПредстField = value;
            }
        }

        public ДанТекПред РасхПриобОснСр
        {
            get
            {
                return расхПриобОснСрField;
            }
            set
            {
                расхПриобОснСрField = value;
            }
        }

        public ДанТекПред РасхОбеспНПО
        {
            get
            {
                return расхОбеспНПОField;
            }
            set
            {
                расхОбеспНПОField = value;
            }
        }

        public ДанТекПред РасхОбеспОПС
        {
            get
            {
                return расхОбеспОПСField;
            }
            set
            {
                расхОбеспОПСField = value;
            }
        }

        public ДанТекПред Прочее
        {
            get
            {
                return прочееField;
            }
            set
            {
                прочееField = value;
            }
        }

        /// <remarks/>
        [XmlElement("ДопНаим")]
        public List<ДанТекПредДоп> ДопНаим
        {
            get
            {
                return допНаимField;
            }
            set
            {
                допНаимField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string СумТек
        {
            get
            {
                return сумТекField;
            }
            set
            {
                сумТекField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string СумПред
        {
            get
            {
                return сумПредField;
            }
            set
            {
                сумПредField = value;
            }
        }
    }


    /// <remarks/>
    [XmlType(AnonymousType = true)]
    [Serializable]
    [DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    public class ФайлДокументЦелИспНПФИспользованоРасхСодУпр
    {
        private ДанТекПред оплТрудField;

        private ДанТекПред выплНеТрудField;

        private ДанТекПред расхКомField;

        private ДанТекПред содИмущField;

        private ДанТекПред ремИмущField;

        private ДанТекПред прочееField;

        private List<ДанТекПредДоп> допНаимField;

        private string сумТекField;

        private string сумПредField;

        public ФайлДокументЦелИспНПФИспользованоРасхСодУпр()
        {
            допНаимField = new List<ДанТекПредДоп>();
            прочееField = new ДанТекПред();
            ремИмущField = new ДанТекПред();
            содИмущField = new ДанТекПред();
            расхКомField = new ДанТекПред();
            выплНеТрудField = new ДанТекПред();
            оплТрудField = new ДанТекПред();
        }

        public ДанТекПред ОплТруд
        {
            get
            {
                return оплТрудField;
            }
            set
            {
                оплТрудField = value;
            }
        }

        public ДанТекПред ВыплНеТруд
        {
            get
            {
                return выплНеТрудField;
            }
            set
            {
                выплНеТрудField = value;
            }
        }

        public ДанТекПред РасхКом
        {
            get
            {
                return расхКомField;
            }
            set
            {
                расхКомField = value;
            }
        }

        public ДанТекПред СодИмущ
        {
            get
            {
                return содИмущField;
            }
            set
            {
                содИмущField = value;
            }
        }

        public ДанТекПред РемИмущ
        {
            get
            {
                return ремИмущField;
            }
            set
            {
                ремИмущField = value;
            }
        }

        public ДанТекПред Прочее
        {
            get
            {
                return прочееField;
            }
            set
            {
                прочееField = value;
            }
        }

        /// <remarks/>
        [XmlElement("ДопНаим")]
        public List<ДанТекПредДоп> ДопНаим
        {
            get
            {
                return допНаимField;
            }
            set
            {
                допНаимField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string СумТек
        {
            get
            {
                return сумТекField;
            }
            set
            {
                сумТекField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string СумПред
        {
            get
            {
                return сумПредField;
            }
            set
            {
                сумПредField = value;
            }
        }
    }
}
