namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументПрибыльРасчНалРасчРасхОпер
    {
        private ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ выручРеалПТField;

        private ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ стоимРеалПТField;

        private ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ1 убытРеалПТ1Field;

        private ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ2 убытРеалПТ2Field;

        private ФайлДокументПрибыльРасчНалРасчРасхОперТипНП типНПField;

        private string серЛицНедрField;

        private string номЛицНедрField;

        private string видЛицНедрField;

        private string номМорМестField;

        private string колОбРеалАИField;

        private string колОбРеалАИУбField;

        private string выручРеалАИField;

        private string остСтРеалАИField;

        private string прибРеалАИField;

        private string убытРеалАИField;

        private string выручРеалТовField;

        private string расхРеалТовField;

        private string убытОбОбслField;

        private string убытОбОбслНеоблField;

        private string дохДоговДУИField;

        private string дохДоговДУИ_ВнРField;

        private string расхДоговДУИField;

        private string расхДоговДУИ_ВнРField;

        private string убытДоговДУИField;

        private string ценРеалПрЗУField;

        private string неВозЗатрПрЗУField;

        private string убытРеалПрЗУField;

        private string выручОп302ИтField;

        private string расхОп302ИтField;

        private string убытОп302Field;

        public ФайлДокументПрибыльРасчНалРасчРасхОперВыручРеалПТ ВыручРеалПТ
        {
            get
            {
                return выручРеалПТField;
            }
            set
            {
                выручРеалПТField = value;
            }
        }

        public ФайлДокументПрибыльРасчНалРасчРасхОперСтоимРеалПТ СтоимРеалПТ
        {
            get
            {
                return стоимРеалПТField;
            }
            set
            {
                стоимРеалПТField = value;
            }
        }

        public ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ1 УбытРеалПТ1
        {
            get
            {
                return убытРеалПТ1Field;
            }
            set
            {
                убытРеалПТ1Field = value;
            }
        }

        public ФайлДокументПрибыльРасчНалРасчРасхОперУбытРеалПТ2 УбытРеалПТ2
        {
            get
            {
                return убытРеалПТ2Field;
            }
            set
            {
                убытРеалПТ2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПрибыльРасчНалРасчРасхОперТипНП ТипНП
        {
            get
            {
                return типНПField;
            }
            set
            {
                типНПField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр
        {
            get
            {
                return серЛицНедрField;
            }
            set
            {
                серЛицНедрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр
        {
            get
            {
                return номЛицНедрField;
            }
            set
            {
                номЛицНедрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр
        {
            get
            {
                return видЛицНедрField;
            }
            set
            {
                видЛицНедрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомМорМест
        {
            get
            {
                return номМорМестField;
            }
            set
            {
                номМорМестField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string КолОбРеалАИ
        {
            get
            {
                return колОбРеалАИField;
            }
            set
            {
                колОбРеалАИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string КолОбРеалАИУб
        {
            get
            {
                return колОбРеалАИУбField;
            }
            set
            {
                колОбРеалАИУбField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ВыручРеалАИ
        {
            get
            {
                return выручРеалАИField;
            }
            set
            {
                выручРеалАИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ОстСтРеалАИ
        {
            get
            {
                return остСтРеалАИField;
            }
            set
            {
                остСтРеалАИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ПрибРеалАИ
        {
            get
            {
                return прибРеалАИField;
            }
            set
            {
                прибРеалАИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытРеалАИ
        {
            get
            {
                return убытРеалАИField;
            }
            set
            {
                убытРеалАИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ВыручРеалТов
        {
            get
            {
                return выручРеалТовField;
            }
            set
            {
                выручРеалТовField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string РасхРеалТов
        {
            get
            {
                return расхРеалТовField;
            }
            set
            {
                расхРеалТовField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытОбОбсл
        {
            get
            {
                return убытОбОбслField;
            }
            set
            {
                убытОбОбслField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытОбОбслНеобл
        {
            get
            {
                return убытОбОбслНеоблField;
            }
            set
            {
                убытОбОбслНеоблField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ДохДоговДУИ
        {
            get
            {
                return дохДоговДУИField;
            }
            set
            {
                дохДоговДУИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ДохДоговДУИ_ВнР
        {
            get
            {
                return дохДоговДУИ_ВнРField;
            }
            set
            {
                дохДоговДУИ_ВнРField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string РасхДоговДУИ
        {
            get
            {
                return расхДоговДУИField;
            }
            set
            {
                расхДоговДУИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string РасхДоговДУИ_ВнР
        {
            get
            {
                return расхДоговДУИ_ВнРField;
            }
            set
            {
                расхДоговДУИ_ВнРField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытДоговДУИ
        {
            get
            {
                return убытДоговДУИField;
            }
            set
            {
                убытДоговДУИField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ЦенРеалПрЗУ
        {
            get
            {
                return ценРеалПрЗУField;
            }
            set
            {
                ценРеалПрЗУField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НеВозЗатрПрЗУ
        {
            get
            {
                return неВозЗатрПрЗУField;
            }
            set
            {
                неВозЗатрПрЗУField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытРеалПрЗУ
        {
            get
            {
                return убытРеалПрЗУField;
            }
            set
            {
                убытРеалПрЗУField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ВыручОп302Ит
        {
            get
            {
                return выручОп302ИтField;
            }
            set
            {
                выручОп302ИтField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string РасхОп302Ит
        {
            get
            {
                return расхОп302ИтField;
            }
            set
            {
                расхОп302ИтField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытОп302
        {
            get
            {
                return убытОп302Field;
            }
            set
            {
                убытОп302Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументПрибыльРасчНалУбытУменНБ
    {

        private ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод[] остУбытНачПерГодField;

        private string типНПField;

        private string серЛицНедрField;

        private string номЛицНедрField;

        private string видЛицНедрField;

        private string номМорМестField;

        private string остУбытНачВсField;

        private string остУбытЗавСдField;

        private string остУбытЗавСдНачField;

        private string налБазаField;

        private string убытУмНалБазаField;

        private string убытУмНалБазаЗСField;

        private string остУбытКонВсField;

        private string остУбытКонЗСField;

        [System.Xml.Serialization.XmlElementAttribute("ОстУбытНачПерГод")]
        public ФайлДокументПрибыльРасчНалУбытУменНБОстУбытНачПерГод[] ОстУбытНачПерГод
        {
            get
            {
                return остУбытНачПерГодField;
            }
            set
            {
                остУбытНачПерГодField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП
        {
            get
            {
                return типНПField;
            }
            set
            {
                типНПField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр
        {
            get
            {
                return серЛицНедрField;
            }
            set
            {
                серЛицНедрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр
        {
            get
            {
                return номЛицНедрField;
            }
            set
            {
                номЛицНедрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр
        {
            get
            {
                return видЛицНедрField;
            }
            set
            {
                видЛицНедрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомМорМест
        {
            get
            {
                return номМорМестField;
            }
            set
            {
                номМорМестField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ОстУбытНачВс
        {
            get
            {
                return остУбытНачВсField;
            }
            set
            {
                остУбытНачВсField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ОстУбытЗавСд
        {
            get
            {
                return остУбытЗавСдField;
            }
            set
            {
                остУбытЗавСдField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ОстУбытЗавСдНач
        {
            get
            {
                return остУбытЗавСдНачField;
            }
            set
            {
                остУбытЗавСдНачField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБаза
        {
            get
            {
                return налБазаField;
            }
            set
            {
                налБазаField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытУмНалБаза
        {
            get
            {
                return убытУмНалБазаField;
            }
            set
            {
                убытУмНалБазаField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытУмНалБазаЗС
        {
            get
            {
                return убытУмНалБазаЗСField;
            }
            set
            {
                убытУмНалБазаЗСField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ОстУбытКонВс
        {
            get
            {
                return остУбытКонВсField;
            }
            set
            {
                остУбытКонВсField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ОстУбытКонЗС
        {
            get
            {
                return остУбытКонЗСField;
            }
            set
            {
                остУбытКонЗСField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументПрибыльРасчНалРасчНалГруп
    {
        private ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп[] расчНалУчГрупField;

        private string иННЮЛField;

        private string кППField;

        private string оКТМОField;

        private string наимУчField;

        private string субРФField;

        private string колПрилField;

        private string налБазаГрField;

        private string налБазаБезОПField;

        private decimal доляНалБазField;

        private bool доляНалБазFieldSpecified;

        private string налБазаДоляField;

        private string налБазаДоляСтНField;

        private string сумНалField;

        private string налНачислСубРФField;

        private string налВыплВнеРФField;

        private string сумНалПField;

        private string месАвПлатField;

        private string месАвПлат1КвСледField;

        [System.Xml.Serialization.XmlElementAttribute("РасчНалУчГруп")]
        public ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп[] РасчНалУчГруп
        {
            get
            {
                return расчНалУчГрупField;
            }
            set
            {
                расчНалУчГрупField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ
        {
            get
            {
                return иННЮЛField;
            }
            set
            {
                иННЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП
        {
            get
            {
                return кППField;
            }
            set
            {
                кППField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО
        {
            get
            {
                return оКТМОField;
            }
            set
            {
                оКТМОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимУч
        {
            get
            {
                return наимУчField;
            }
            set
            {
                наимУчField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СубРФ
        {
            get
            {
                return субРФField;
            }
            set
            {
                субРФField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string КолПрил
        {
            get
            {
                return колПрилField;
            }
            set
            {
                колПрилField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаГр
        {
            get
            {
                return налБазаГрField;
            }
            set
            {
                налБазаГрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаБезОП
        {
            get
            {
                return налБазаБезОПField;
            }
            set
            {
                налБазаБезОПField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоляНалБаз
        {
            get
            {
                return доляНалБазField;
            }
            set
            {
                доляНалБазField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляНалБазSpecified
        {
            get
            {
                return доляНалБазFieldSpecified;
            }
            set
            {
                доляНалБазFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаДоля
        {
            get
            {
                return налБазаДоляField;
            }
            set
            {
                налБазаДоляField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаДоляСтН
        {
            get
            {
                return налБазаДоляСтНField;
            }
            set
            {
                налБазаДоляСтНField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумНал
        {
            get
            {
                return сумНалField;
            }
            set
            {
                сумНалField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалНачислСубРФ
        {
            get
            {
                return налНачислСубРФField;
            }
            set
            {
                налНачислСубРФField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалВыплВнеРФ
        {
            get
            {
                return налВыплВнеРФField;
            }
            set
            {
                налВыплВнеРФField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумНалП
        {
            get
            {
                return сумНалПField;
            }
            set
            {
                сумНалПField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string МесАвПлат
        {
            get
            {
                return месАвПлатField;
            }
            set
            {
                месАвПлатField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string МесАвПлат1КвСлед
        {
            get
            {
                return месАвПлат1КвСледField;
            }
            set
            {
                месАвПлат1КвСледField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп
    {

        private string иННЮЛField;

        private string кППField;

        private string оКТМОField;

        private string наимУчField;

        private string обРасчField;

        private string налБазаГрField;

        private string налБазаБезОПField;

        private string срЧислРабField;

        private string срОстСтАмИмущField;

        private decimal средАрифВелField;

        private bool средАрифВелFieldSpecified;

        private decimal доляНалБазField;

        private bool доляНалБазFieldSpecified;

        private string налБазаДоляField;

        private string налБазаДоляСнField;

        private decimal ставНалСубРФField;

        private bool ставНалСубРФFieldSpecified;

        private string сумНалField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ
        {
            get
            {
                return иННЮЛField;
            }
            set
            {
                иННЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП
        {
            get
            {
                return кППField;
            }
            set
            {
                кППField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО
        {
            get
            {
                return оКТМОField;
            }
            set
            {
                оКТМОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимУч
        {
            get
            {
                return наимУчField;
            }
            set
            {
                наимУчField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбРасч
        {
            get
            {
                return обРасчField;
            }
            set
            {
                обРасчField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаГр
        {
            get
            {
                return налБазаГрField;
            }
            set
            {
                налБазаГрField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаБезОП
        {
            get
            {
                return налБазаБезОПField;
            }
            set
            {
                налБазаБезОПField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СрЧислРаб
        {
            get
            {
                return срЧислРабField;
            }
            set
            {
                срЧислРабField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СрОстСтАмИмущ
        {
            get
            {
                return срОстСтАмИмущField;
            }
            set
            {
                срОстСтАмИмущField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СредАрифВел
        {
            get
            {
                return средАрифВелField;
            }
            set
            {
                средАрифВелField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СредАрифВелSpecified
        {
            get
            {
                return средАрифВелFieldSpecified;
            }
            set
            {
                средАрифВелFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоляНалБаз
        {
            get
            {
                return доляНалБазField;
            }
            set
            {
                доляНалБазField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляНалБазSpecified
        {
            get
            {
                return доляНалБазFieldSpecified;
            }
            set
            {
                доляНалБазFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаДоля
        {
            get
            {
                return налБазаДоляField;
            }
            set
            {
                налБазаДоляField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБазаДоляСн
        {
            get
            {
                return налБазаДоляСнField;
            }
            set
            {
                налБазаДоляСнField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтавНалСубРФ
        {
            get
            {
                return ставНалСубРФField;
            }
            set
            {
                ставНалСубРФField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтавНалСубРФSpecified
        {
            get
            {
                return ставНалСубРФFieldSpecified;
            }
            set
            {
                ставНалСубРФFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумНал
        {
            get
            {
                return сумНалField;
            }
            set
            {
                сумНалField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументПрибыльРасчНалДохРасхУчГруп
    {

        private string иННЮЛField;

        private string дохУчГрупField;

        private string внеРеалДохField;

        private string расхУмДохField;

        private string внеРеалРасхField;

        private string убытОпер302Field;

        private string дохИсклПрибField;

        private string прибОперЦБField;

        private string убытОперЦБField;

        private string прибУчГрупField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ
        {
            get
            {
                return иННЮЛField;
            }
            set
            {
                иННЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ДохУчГруп
        {
            get
            {
                return дохУчГрупField;
            }
            set
            {
                дохУчГрупField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ВнеРеалДох
        {
            get
            {
                return внеРеалДохField;
            }
            set
            {
                внеРеалДохField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string РасхУмДох
        {
            get
            {
                return расхУмДохField;
            }
            set
            {
                расхУмДохField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ВнеРеалРасх
        {
            get
            {
                return внеРеалРасхField;
            }
            set
            {
                внеРеалРасхField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытОпер302
        {
            get
            {
                return убытОпер302Field;
            }
            set
            {
                убытОпер302Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ДохИсклПриб
        {
            get
            {
                return дохИсклПрибField;
            }
            set
            {
                дохИсклПрибField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ПрибОперЦБ
        {
            get
            {
                return прибОперЦБField;
            }
            set
            {
                прибОперЦБField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УбытОперЦБ
        {
            get
            {
                return убытОперЦБField;
            }
            set
            {
                убытОперЦБField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string ПрибУчГруп
        {
            get
            {
                return прибУчГрупField;
            }
            set
            {
                прибУчГрупField = value;
            }
        }
    }
}
