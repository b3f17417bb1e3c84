namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R11001_1_700_01_05_03_02 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛ {
        
        private object emailField;
        
        private object[] налНаимИнField;
        
        private ФайлДокументСвЮЛМНЮЛ мНЮЛField;
        
        private ФайлДокументСвЮЛАдрМНЮЛ адрМНЮЛField;
        
        private ФайлДокументСвЮЛСвУстКап свУстКапField;
        
        private ФайлДокументСвЮЛДержРстрАО держРстрАОField;
        
        private ФайлДокументСвЮЛСвТипУстав свТипУставField;
        
        private ФайлДокументСвЮЛДокПолЮЛ докПолЮЛField;
        
        private ФайлДокументСвЮЛСвКорпДог свКорпДогField;
        
        private ФайлДокументСвЮЛСвКФХ свКФХField;
        
        private ФайлДокументСвЮЛУчрЮЛ[] учрЮЛField;
        
        private ФайлДокументСвЮЛУчрФЛ[] учрФЛField;
        
        private ФайлДокументСвЮЛУчрРФСубМО[] учрРФСубМОField;
        
        private ФайлДокументСвЮЛСвПИФ[] свПИФField;
        
        private ФайлДокументСвЮЛДогИнвТов[] догИнвТовField;
        
        private ФайлДокументСвЮЛСвЛицБезДов[] свЛицБезДовField;
        
        private ФайлДокументСвЮЛКодОКВЭД кодОКВЭДField;
        
        private ФайлДокументСвЮЛОгрДосСвЮЛ[] огрДосСвЮЛField;
        
        private string наимЮЛПолнField;
        
        private string наимЮЛСокрField;
        
        private string наимЮЛАнПолнField;
        
        private string наимЮЛАнСокрField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("E-mail")]
        public object Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалНаимИн")]
        public object[] НалНаимИн {
            get {
                return this.налНаимИнField;
            }
            set {
                this.налНаимИнField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛМНЮЛ МНЮЛ {
            get {
                return this.мНЮЛField;
            }
            set {
                this.мНЮЛField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛ АдрМНЮЛ {
            get {
                return this.адрМНЮЛField;
            }
            set {
                this.адрМНЮЛField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛСвУстКап СвУстКап {
            get {
                return this.свУстКапField;
            }
            set {
                this.свУстКапField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛДержРстрАО ДержРстрАО {
            get {
                return this.держРстрАОField;
            }
            set {
                this.держРстрАОField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛСвТипУстав СвТипУстав {
            get {
                return this.свТипУставField;
            }
            set {
                this.свТипУставField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛДокПолЮЛ ДокПолЮЛ {
            get {
                return this.докПолЮЛField;
            }
            set {
                this.докПолЮЛField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛСвКорпДог СвКорпДог {
            get {
                return this.свКорпДогField;
            }
            set {
                this.свКорпДогField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛСвКФХ СвКФХ {
            get {
                return this.свКФХField;
            }
            set {
                this.свКФХField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УчрЮЛ")]
        public ФайлДокументСвЮЛУчрЮЛ[] УчрЮЛ {
            get {
                return this.учрЮЛField;
            }
            set {
                this.учрЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УчрФЛ")]
        public ФайлДокументСвЮЛУчрФЛ[] УчрФЛ {
            get {
                return this.учрФЛField;
            }
            set {
                this.учрФЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УчрРФСубМО")]
        public ФайлДокументСвЮЛУчрРФСубМО[] УчрРФСубМО {
            get {
                return this.учрРФСубМОField;
            }
            set {
                this.учрРФСубМОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПИФ")]
        public ФайлДокументСвЮЛСвПИФ[] СвПИФ {
            get {
                return this.свПИФField;
            }
            set {
                this.свПИФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДогИнвТов")]
        public ФайлДокументСвЮЛДогИнвТов[] ДогИнвТов {
            get {
                return this.догИнвТовField;
            }
            set {
                this.догИнвТовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвЛицБезДов")]
        public ФайлДокументСвЮЛСвЛицБезДов[] СвЛицБезДов {
            get {
                return this.свЛицБезДовField;
            }
            set {
                this.свЛицБезДовField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛКодОКВЭД КодОКВЭД {
            get {
                return this.кодОКВЭДField;
            }
            set {
                this.кодОКВЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОгрДосСвЮЛ")]
        public ФайлДокументСвЮЛОгрДосСвЮЛ[] ОгрДосСвЮЛ {
            get {
                return this.огрДосСвЮЛField;
            }
            set {
                this.огрДосСвЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛПолн {
            get {
                return this.наимЮЛПолнField;
            }
            set {
                this.наимЮЛПолнField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛСокр {
            get {
                return this.наимЮЛСокрField;
            }
            set {
                this.наимЮЛСокрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛАнПолн {
            get {
                return this.наимЮЛАнПолнField;
            }
            set {
                this.наимЮЛАнПолнField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛАнСокр {
            get {
                return this.наимЮЛАнСокрField;
            }
            set {
                this.наимЮЛАнСокрField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛМНЮЛ {
        
        private object регионField;
        
        private ФайлДокументСвЮЛМНЮЛМуниципРайон муниципРайонField;
        
        private ФайлДокументСвЮЛМНЮЛГородСелПоселен городСелПоселенField;
        
        private ФайлДокументСвЮЛМНЮЛНаселенПункт населенПунктField;
        
        private string идНомField;

        /// <remarks/>
        public object Регион {
            get {
                return this.регионField;
            }
            set {
                this.регионField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛМНЮЛМуниципРайон МуниципРайон {
            get {
                return this.муниципРайонField;
            }
            set {
                this.муниципРайонField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛМНЮЛГородСелПоселен ГородСелПоселен {
            get {
                return this.городСелПоселенField;
            }
            set {
                this.городСелПоселенField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛМНЮЛНаселенПункт НаселенПункт {
            get {
                return this.населенПунктField;
            }
            set {
                this.населенПунктField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдНом {
            get {
                return this.идНомField;
            }
            set {
                this.идНомField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛАдрМНЮЛ {
        
        private object регионField;
        
        private ФайлДокументСвЮЛАдрМНЮЛМуниципРайон муниципРайонField;
        
        private ФайлДокументСвЮЛАдрМНЮЛГородСелПоселен городСелПоселенField;
        
        private ФайлДокументСвЮЛАдрМНЮЛНаселенПункт населенПунктField;
        
        private ФайлДокументСвЮЛАдрМНЮЛЭлПланСтруктур элПланСтруктурField;
        
        private ФайлДокументСвЮЛАдрМНЮЛЭлУлДорСети элУлДорСетиField;
        
        private ФайлДокументСвЮЛАдрМНЮЛЗдание[] зданиеField;
        
        private ФайлДокументСвЮЛАдрМНЮЛПомещЗдания помещЗданияField;
        
        private ФайлДокументСвЮЛАдрМНЮЛПомещКвартиры помещКвартирыField;
        
        private string идНомField;

        /// <remarks/>
        public object Регион {
            get {
                return this.регионField;
            }
            set {
                this.регионField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛМуниципРайон МуниципРайон {
            get {
                return this.муниципРайонField;
            }
            set {
                this.муниципРайонField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛГородСелПоселен ГородСелПоселен {
            get {
                return this.городСелПоселенField;
            }
            set {
                this.городСелПоселенField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛНаселенПункт НаселенПункт {
            get {
                return this.населенПунктField;
            }
            set {
                this.населенПунктField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛЭлПланСтруктур ЭлПланСтруктур {
            get {
                return this.элПланСтруктурField;
            }
            set {
                this.элПланСтруктурField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛЭлУлДорСети ЭлУлДорСети {
            get {
                return this.элУлДорСетиField;
            }
            set {
                this.элУлДорСетиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Здание")]
        public ФайлДокументСвЮЛАдрМНЮЛЗдание[] Здание {
            get {
                return this.зданиеField;
            }
            set {
                this.зданиеField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛПомещЗдания ПомещЗдания {
            get {
                return this.помещЗданияField;
            }
            set {
                this.помещЗданияField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛАдрМНЮЛПомещКвартиры ПомещКвартиры {
            get {
                return this.помещКвартирыField;
            }
            set {
                this.помещКвартирыField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдНом {
            get {
                return this.идНомField;
            }
            set {
                this.идНомField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛДержРстрАО {
        
        private string оГРНField;
        
        private string иННЮЛField;
        
        private ФайлДокументСвЮЛДержРстрАООгрДосСв огрДосСвField;
        
        private bool огрДосСвFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОГРН {
            get {
                return this.оГРНField;
            }
            set {
                this.оГРНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛДержРстрАООгрДосСв ОгрДосСв {
            get {
                return this.огрДосСвField;
            }
            set {
                this.огрДосСвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОгрДосСвSpecified {
            get {
                return this.огрДосСвFieldSpecified;
            }
            set {
                this.огрДосСвFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛСвКорпДог {
        
        private ФайлДокументСвЮЛСвКорпДогПрПравУчХО прПравУчХОField;
        
        private bool прПравУчХОFieldSpecified;
        
        private ФайлДокументСвЮЛСвКорпДогПрОгрОтчДол прОгрОтчДолField;
        
        private bool прОгрОтчДолFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвКорпДогПрПравУчХО ПрПравУчХО {
            get {
                return this.прПравУчХОField;
            }
            set {
                this.прПравУчХОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрПравУчХОSpecified {
            get {
                return this.прПравУчХОFieldSpecified;
            }
            set {
                this.прПравУчХОFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвКорпДогПрОгрОтчДол ПрОгрОтчДол {
            get {
                return this.прОгрОтчДолField;
            }
            set {
                this.прОгрОтчДолField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрОгрОтчДолSpecified {
            get {
                return this.прОгрОтчДолFieldSpecified;
            }
            set {
                this.прОгрОтчДолFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛУчрЮЛ {
        
        private object itemField;
        
        private ФайлДокументСвЮЛУчрЮЛДоляУстКап доляУстКапField;
        
        private object объемПравField;
        
        private object огрДосСвУчрField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвЮЛИн", typeof(ФайлДокументСвЮЛУчрЮЛСвЮЛИн))]
        [System.Xml.Serialization.XmlElementAttribute("СвЮЛРос", typeof(ФайлДокументСвЮЛУчрЮЛСвЮЛРос))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛУчрЮЛДоляУстКап ДоляУстКап {
            get {
                return this.доляУстКапField;
            }
            set {
                this.доляУстКапField = value;
            }
        }
        
        /// <remarks/>
        public object ОбъемПрав {
            get {
                return this.объемПравField;
            }
            set {
                this.объемПравField = value;
            }
        }
        
        /// <remarks/>
        public object ОгрДосСвУчр {
            get {
                return this.огрДосСвУчрField;
            }
            set {
                this.огрДосСвУчрField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвЮЛУчрЮЛСвЮЛИн {
        
        private ФайлДокументСвЮЛУчрЮЛСвЮЛИнСвРегИн свРегИнField;
        
        private string иННЮЛField;
        
        private string наимЮЛПолнРусField;
        
        private string наимЮЛПолнЛатField;

        /// <remarks/>
        public ФайлДокументСвЮЛУчрЮЛСвЮЛИнСвРегИн СвРегИн {
            get {
                return this.свРегИнField;
            }
            set {
                this.свРегИнField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛПолнРус {
            get {
                return this.наимЮЛПолнРусField;
            }
            set {
                this.наимЮЛПолнРусField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛПолнЛат {
            get {
                return this.наимЮЛПолнЛатField;
            }
            set {
                this.наимЮЛПолнЛатField = value;
            }
        }
    }
}
