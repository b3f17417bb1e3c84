using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    [XmlRoot("Файл")]
    [InCameralCheckName("ДОКУМЕНТ")]
    [Serializable]
    public class NO_BUHOTCH_1_105_00_05_05_01 : AbstractDeclarationProxy<NO_BUHOTCH_1_105_00_05_05_01>
    {
        private ФайлДокумент _документ;
        private string _идФайл;
        private string _версПрог;
        private ФайлВерсФорм _версФорм;

        public NO_BUHOTCH_1_105_00_05_05_01()
        {
            _документ = new ФайлДокумент();
        }

        public ФайлДокумент Документ
        {
            get { return _документ; }
            set { _документ = value; }
        }

        [XmlAttribute]
        public string ИдФайл
        {
            get { return _идФайл; }
            set { _идФайл = value; }
        }

        [XmlAttribute]
        public string ВерсПрог
        {
            get { return _версПрог; }
            set { _версПрог = value; }
        }

        [XmlAttribute]
        public ФайлВерсФорм ВерсФорм
        {
            get { return _версФорм; }
            set { _версФорм = value; }
        }

        public static NO_BUHOTCH_1_105_00_05_05_01 Create(Stream declarationContent)
        {
            var ser = new XmlSerializer(typeof(NO_BUHOTCH_1_105_00_05_05_01));
            var ret = (NO_BUHOTCH_1_105_00_05_05_01)ser.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return ret;
        }

        public int ОтчетныйГод
        {
            get
            {
                int ret = 0;
                int.TryParse(Документ.ОтчетГод, out ret);
                return ret;
            }
        }

        [InCameralCheckName("Баланс")]
        public Баланс Баланс
        {
            get
            {
                return Документ.Баланс.With( e => new Баланс(e) );
            }
        }

        [InCameralCheckName("ОтчетФорма2")]
        public ОтчетФорма2 ОтчетФорма2
        {
            get
            {
                return Документ.ПрибУб.With( e => new ОтчетФорма2(e) );
            }
        }

        [InCameralCheckName("ОКВЭД")]
        public string ОКВЭД
        {
            get
            {
                return Документ.СвНП.With( e => e.ОКВЭД );
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private ФайлДокументСвНП _свНП;
        
        private ФайлДокументПодписант _подписант;
        
        private ФайлДокументБаланс _баланс;
        
        private ФайлДокументПрибУб _прибУб;
        
        private ФайлДокументОтчетИзмКап _отчетИзмКап;
        
        private ФайлДокументДвижениеДен _движениеДен;
        
        private ФайлДокументЦелИсп _целИсп;
        
        private ФайлДокументПояснЗап _пояснЗап;
        
        private ФайлДокументАудитЗакл _аудитЗакл;
        
        private ФайлДокументЗаявСХПр _заявСХПр;
        
        private ФайлДокументКНД _кНД;
        
        private string _датаДок;
        
        private ФайлДокументПериод _период;
        
        private string _отчетГод;
        
        private string _номКорр;
        
        private ФайлДокументОКЕИ _оКЕИ;


        public ФайлДокумент() {
            _заявСХПр = new ФайлДокументЗаявСХПр();
            _аудитЗакл = new ФайлДокументАудитЗакл();
            _пояснЗап = new ФайлДокументПояснЗап();
            _целИсп = new ФайлДокументЦелИсп();
            _движениеДен = new ФайлДокументДвижениеДен();
            _отчетИзмКап = new ФайлДокументОтчетИзмКап();
            _прибУб = new ФайлДокументПрибУб();
            _баланс = new ФайлДокументБаланс();
            _подписант = new ФайлДокументПодписант();
            _свНП = new ФайлДокументСвНП();
        }
        
        public ФайлДокументСвНП СвНП {
            get {
                return this._свНП;
            }
            set {
                this._свНП = value;
            }
        }
        
        public ФайлДокументПодписант Подписант {
            get {
                return this._подписант;
            }
            set {
                this._подписант = value;
            }
        }
        
        public ФайлДокументБаланс Баланс {
            get {
                return this._баланс;
            }
            set {
                this._баланс = value;
            }
        }
        
        public ФайлДокументПрибУб ПрибУб {
            get {
                return this._прибУб;
            }
            set {
                this._прибУб = value;
            }
        }
        
        public ФайлДокументОтчетИзмКап ОтчетИзмКап {
            get {
                return this._отчетИзмКап;
            }
            set {
                this._отчетИзмКап = value;
            }
        }
        
        public ФайлДокументДвижениеДен ДвижениеДен {
            get {
                return this._движениеДен;
            }
            set {
                this._движениеДен = value;
            }
        }
        
        public ФайлДокументЦелИсп ЦелИсп {
            get {
                return this._целИсп;
            }
            set {
                this._целИсп = value;
            }
        }
        
        public ФайлДокументПояснЗап ПояснЗап {
            get {
                return this._пояснЗап;
            }
            set {
                this._пояснЗап = value;
            }
        }
        
        public ФайлДокументАудитЗакл АудитЗакл {
            get {
                return this._аудитЗакл;
            }
            set {
                this._аудитЗакл = value;
            }
        }
        
        public ФайлДокументЗаявСХПр ЗаявСХПр {
            get {
                return this._заявСХПр;
            }
            set {
                this._заявСХПр = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this._кНД;
            }
            set {
                this._кНД = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this._датаДок;
            }
            set {
                this._датаДок = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПериод Период {
            get {
                return this._период;
            }
            set {
                this._период = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ОтчетГод {
            get {
                return this._отчетГод;
            }
            set {
                this._отчетГод = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКорр {
            get {
                return this._номКорр;
            }
            set {
                this._номКорр = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументОКЕИ ОКЕИ {
            get {
                return this._оКЕИ;
            }
            set {
                this._оКЕИ = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвНП {
        
        private ФайлДокументСвНПНПЮЛ _нПЮЛ;
        
        private string _оКВЭД;
        
        private string _оКОПФ;
        
        private string _оКФС;
        
        private string _оКПО;


        public ФайлДокументСвНП() {
            _нПЮЛ = new ФайлДокументСвНПНПЮЛ();
        }
        
        public ФайлДокументСвНПНПЮЛ НПЮЛ {
            get {
                return this._нПЮЛ;
            }
            set {
                this._нПЮЛ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВЭД {
            get {
                return this._оКВЭД;
            }
            set {
                this._оКВЭД = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКОПФ {
            get {
                return this._оКОПФ;
            }
            set {
                this._оКОПФ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКФС {
            get {
                return this._оКФС;
            }
            set {
                this._оКФС = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКПО {
            get {
                return this._оКПО;
            }
            set {
                this._оКПО = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвНПНПЮЛ {
        
        private АдрРФТип _адрРФ;
        
        private string _наимОрг;
        
        private string _иННЮЛ;
        
        private string _кПП;


        public ФайлДокументСвНПНПЮЛ() {
            _адрРФ = new АдрРФТип();
        }
        
        public АдрРФТип АдрРФ {
            get {
                return this._адрРФ;
            }
            set {
                this._адрРФ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг {
            get {
                return this._наимОрг;
            }
            set {
                this._наимОрг = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this._иННЮЛ;
            }
            set {
                this._иННЮЛ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП {
            get {
                return this._кПП;
            }
            set {
                this._кПП = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class АдрРФТип {
        
        private string _индекс;
        
        private string _кодРегион;
        
        private string _район;
        
        private string _город;
        
        private string _населПункт;
        
        private string _улица;
        
        private string _дом;
        
        private string _корпус;
        
        private string _кварт;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Индекс {
            get {
                return this._индекс;
            }
            set {
                this._индекс = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодРегион {
            get {
                return this._кодРегион;
            }
            set {
                this._кодРегион = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Район {
            get {
                return this._район;
            }
            set {
                this._район = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Город {
            get {
                return this._город;
            }
            set {
                this._город = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаселПункт {
            get {
                return this._населПункт;
            }
            set {
                this._населПункт = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Улица {
            get {
                return this._улица;
            }
            set {
                this._улица = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Дом {
            get {
                return this._дом;
            }
            set {
                this._дом = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Корпус {
            get {
                return this._корпус;
            }
            set {
                this._корпус = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Кварт {
            get {
                return this._кварт;
            }
            set {
                this._кварт = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ОП_ДТип {
        
        private System.Collections.Generic.List<ВПокОПТип> _вПокОП;
        
        private string _сумОтч;
        
        private string _сумПред;


        public ОП_ДТип() {
            _вПокОП = new System.Collections.Generic.List<ВПокОПТип>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокОП")]
        public System.Collections.Generic.List<ВПокОПТип> ВПокОП {
            get {
                return this._вПокОП;
            }
            set {
                this._вПокОП = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ВПокОПТип {
        
        private string _наимПок;
        
        private string _сумОтч;
        
        private string _сумПред;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимПок {
            get {
                return this._наимПок;
            }
            set {
                this._наимПок = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ОПТип {
        
        private string _сумОтч;
        
        private string _сумПред;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class КорКапПрТип {
        
        private string _на31ДекПрПред;
        
        private string _измКапЧистПр;
        
        private string _измКапИнФакт;
        
        private string _на31ДекПред;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string На31ДекПрПред {
            get {
                return this._на31ДекПрПред;
            }
            set {
                this._на31ДекПрПред = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ИзмКапЧистПр {
            get {
                return this._измКапЧистПр;
            }
            set {
                this._измКапЧистПр = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ИзмКапИнФакт {
            get {
                return this._измКапИнФакт;
            }
            set {
                this._измКапИнФакт = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string На31ДекПред {
            get {
                return this._на31ДекПред;
            }
            set {
                this._на31ДекПред = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class КорКапТип {
        
        private КорКапПрТип _доКоррект;
        
        private КорКапПрТип _корИзмУчПол;
        
        private КорКапПрТип _корИспрОш;
        
        private КорКапПрТип _послеКоррект;


        public КорКапТип() {
            _послеКоррект = new КорКапПрТип();
            _корИспрОш = new КорКапПрТип();
            _корИзмУчПол = new КорКапПрТип();
            _доКоррект = new КорКапПрТип();
        }

        public КорКапПрТип ДоКоррект {
            get {
                return this._доКоррект;
            }
            set {
                this._доКоррект = value;
            }
        }

        public КорКапПрТип КорИзмУчПол {
            get {
                return this._корИзмУчПол;
            }
            set {
                this._корИзмУчПол = value;
            }
        }

        public КорКапПрТип КорИспрОш {
            get {
                return this._корИспрОш;
            }
            set {
                this._корИспрОш = value;
            }
        }

        public КорКапПрТип ПослеКоррект {
            get {
                return this._послеКоррект;
            }
            set {
                this._послеКоррект = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ВПокДвижКапПГод {
        
        private string _наимПок;
        
        private string _устКапитал;
        
        private string _собВыкупАкц;
        
        private string _добКапитал;
        
        private string _резКапитал;
        
        private string _нераспПриб;
        
        private string _итог;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимПок {
            get {
                return this._наимПок;
            }
            set {
                this._наимПок = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УстКапитал {
            get {
                return this._устКапитал;
            }
            set {
                this._устКапитал = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СобВыкупАкц {
            get {
                return this._собВыкупАкц;
            }
            set {
                this._собВыкупАкц = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this._добКапитал;
            }
            set {
                this._добКапитал = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РезКапитал {
            get {
                return this._резКапитал;
            }
            set {
                this._резКапитал = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this._нераспПриб;
            }
            set {
                this._нераспПриб = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this._итог;
            }
            set {
                this._итог = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ДвижКапГодТип {
        
        private ДвижКапГодТипУвеличКапитал _увеличКапитал;
        
        private ДвижКапГодТипУменКапитал _уменКапитал;
        
        private ДвижКапГодТипИзмДобавКап _измДобавКап;
        
        private ДвижКапГодТипИзмРезервКап _измРезервКап;
        
        private System.Collections.Generic.List<ВПокДвижКапПГод> _вПокДвижКап;
        
        private ДвижКапПГод _кап31дек;


        public ДвижКапГодТип() {
            _кап31дек = new ДвижКапПГод();
            _вПокДвижКап = new System.Collections.Generic.List<ВПокДвижКапПГод>();
            _измРезервКап = new ДвижКапГодТипИзмРезервКап();
            _измДобавКап = new ДвижКапГодТипИзмДобавКап();
            _уменКапитал = new ДвижКапГодТипУменКапитал();
            _увеличКапитал = new ДвижКапГодТипУвеличКапитал();
        }
        
        public ДвижКапГодТипУвеличКапитал УвеличКапитал {
            get {
                return this._увеличКапитал;
            }
            set {
                this._увеличКапитал = value;
            }
        }
        
        public ДвижКапГодТипУменКапитал УменКапитал {
            get {
                return this._уменКапитал;
            }
            set {
                this._уменКапитал = value;
            }
        }
        
        public ДвижКапГодТипИзмДобавКап ИзмДобавКап {
            get {
                return this._измДобавКап;
            }
            set {
                this._измДобавКап = value;
            }
        }
        
        public ДвижКапГодТипИзмРезервКап ИзмРезервКап {
            get {
                return this._измРезервКап;
            }
            set {
                this._измРезервКап = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокДвижКап")]
        public System.Collections.Generic.List<ВПокДвижКапПГод> ВПокДвижКап {
            get {
                return this._вПокДвижКап;
            }
            set {
                this._вПокДвижКап = value;
            }
        }
        
        public ДвижКапПГод Кап31дек {
            get {
                return this._кап31дек;
            }
            set {
                this._кап31дек = value;
            }
        }
    }
}
