using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Utility.Extensions;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    public class Справка6
    {
        private ФайлДокументБалансСпрИмущОбЗС _spr6;
        public Справка6(ФайлДокументБалансСпрИмущОбЗС spr6)
        {
            _spr6 = spr6;
        }

        [InCameralCheckName("Код230Доп")]
        public List<СпрВпТ> Код230Доп
        {
            get { return _spr6.ПериодИзд.ВПокПериодИзд.Select(s => new СпрВпТ(s)).ToList(); }
        }

        [InCameralCheckName("НКод240")]
        public string НКод240
        {
            get { return _spr6.ИмущДовУпр.НомСчет ?? "0"; }
        }

        [InCameralCheckName("Код240")]
        public СпрТ Код240
        {
            get { return _spr6.ИмущДовУпр.Всего.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код241")]
        public СпрТ Код241
        {
            get { return _spr6.ИмущДовУпр.ОснСредств.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код242")]
        public СпрТ Код242
        {
            get { return _spr6.ИмущДовУпр.НедвижИмущОС.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код243")]
        public СпрТ Код243
        {
            get { return _spr6.ИмущДовУпр.ОсЦенДИмущОС.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код244")]
        public СпрТ Код244
        {
            get { return _spr6.ИмущДовУпр.НематАктив.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код245")]
        public СпрТ Код245
        {
            get { return _spr6.ИмущДовУпр.ОсЦенДИмущНА.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код246")]
        public СпрТ Код246
        {
            get { return _spr6.ИмущДовУпр.МатЗапас.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код247")]
        public СпрТ Код247
        {
            get { return _spr6.ИмущДовУпр.ОсЦенДИмущМЗ.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код240Доп")]
        public List<СпрВпТ> Код240Доп
        {
            get { return _spr6.ИмущДовУпр.ВПокИмущДовУпр.Select(s => new СпрВпТ(s)).ToList(); }
        }
    }

    public class Справка7
    {
        private ФайлДокументБалансСпрИмущОбЗС _spr7;
        public Справка7(ФайлДокументБалансСпрИмущОбЗС spr7)
        {
            _spr7 = spr7;
        }

        [InCameralCheckName("НКод250")]
        public string НКод250
        {
            get { return _spr7.ИмущВозмПольз.НомСчет ?? "0"; }
        }

        [InCameralCheckName("Код250")]
        public СпрТ Код250
        {
            get { return _spr7.ИмущВозмПольз.Всего.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код251")]
        public СпрТ Код251
        {
            get { return _spr7.ИмущВозмПольз.ОснСредств.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код252")]
        public СпрТ Код252
        {
            get { return _spr7.ИмущВозмПольз.НедвижИмущОС.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код253")]
        public СпрТ Код253
        {
            get { return _spr7.ИмущВозмПольз.ОсЦенДИмущОС.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код254")]
        public СпрТ Код254
        {
            get { return _spr7.ИмущВозмПольз.НематАктив.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код255")]
        public СпрТ Код255
        {
            get { return _spr7.ИмущВозмПольз.ОсЦенДИмущНА.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код256")]
        public СпрТ Код256
        {
            get { return _spr7.ИмущВозмПольз.МатЗапас.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код257")]
        public СпрТ Код257
        {
            get { return _spr7.ИмущВозмПольз.ОсЦенДИмущМЗ.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код250Доп")]
        public List<СпрВпТ> Код250Доп
        {
            get { return _spr7.ИмущВозмПольз.ВПокИмущВП.Select(s => new СпрВпТ(s)).ToList(); }
        }
    }

    public class Справка8
    {
        private ФайлДокументБалансСпрИмущОбЗС _spr8;
        public Справка8(ФайлДокументБалансСпрИмущОбЗС spr8)
        {
            _spr8 = spr8;
        }

        [InCameralCheckName("НКод260")]
        public string НКод260
        {
            get { return _spr8.ИмущБВозмПольз.НомСчет ?? "0"; }
        }

        [InCameralCheckName("Код260")]
        public СпрТ Код260
        {
            get { return _spr8.ИмущБВозмПольз.Всего.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код261")]
        public СпрТ Код261
        {
            get { return _spr8.ИмущБВозмПольз.ОснСредств.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код262")]
        public СпрТ Код262
        {
            get { return _spr8.ИмущБВозмПольз.НедвижИмущОС.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код263")]
        public СпрТ Код263
        {
            get { return _spr8.ИмущБВозмПольз.ОсЦенДИмущОС.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код264")]
        public СпрТ Код264
        {
            get { return _spr8.ИмущБВозмПольз.НематАктив.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код265")]
        public СпрТ Код265
        {
            get { return _spr8.ИмущБВозмПольз.ОсЦенДИмущНА.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код266")]
        public СпрТ Код266
        {
            get { return _spr8.ИмущБВозмПольз.МатЗапас.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код267")]
        public СпрТ Код267
        {
            get { return _spr8.ИмущБВозмПольз.ОсЦенДИмущМЗ.With(s => new СпрТ(s)); }
        }

        [InCameralCheckName("Код260Доп")]
        public List<СпрВпТ> Код260Доп
        {
            get { return _spr8.ИмущБВозмПольз.ВПокИмущБП.Select(s => new СпрВпТ(s)).ToList(); }
        }
    }

    public class БалансТ
    {
        private БалансТип _balT;
        public БалансТ(БалансТип balT)
        {
            _balT = balT;
        }

        [InCameralCheckName("НачГод")]
        public СумБалансТ НачГод
        {
            get { return _balT.НачГод.With(s => new СумБалансТ(s)); }
        }

        [InCameralCheckName("КонПер")]
        public СумБалансТ КонПер
        {
            get { return _balT.КонПер.With(s => new СумБалансТ(s)); }
        }
    }

    public class СумБалансТ
    {
        private СумБалТип _sumbalT;
        public СумБалансТ(СумБалТип sumbalT)
        {
            _sumbalT = sumbalT;
        }

        [InCameralCheckName("ДеятЦелСр")]
        public double ДеятЦелСр
        {
            get { return XmlConvert.ToDouble(_sumbalT.ДеятЦелСр ?? "0"); }
        }

        [InCameralCheckName("ДеятОказУсл")]
        public double ДеятОказУсл
        {
            get { return XmlConvert.ToDouble(_sumbalT.ДеятОказУсл ?? "0"); }
        }

        [InCameralCheckName("СрВремРасп")]
        public double СрВремРасп
        {
            get { return XmlConvert.ToDouble(_sumbalT.СрВремРасп ?? "0"); }
        }

        [InCameralCheckName("Итого")]
        public double Итого
        {
            get { return XmlConvert.ToDouble(_sumbalT.Итого ?? "0"); }
        }
    }

    public class БалансК1Т
    {
        private БалансК1Тип _balk1T;
        public БалансК1Т(БалансК1Тип balk1T)
        {
            _balk1T = balk1T;
        }

        [InCameralCheckName("НачГод")]
        public СумБалансК1Т НачГод
        {
            get { return _balk1T.НачГод.With(s => new СумБалансК1Т(s)); }
        }

        [InCameralCheckName("КонПер")]
        public СумБалансК1Т КонПер
        {
            get { return _balk1T.КонПер.With(s => new СумБалансК1Т(s)); }
        }
    }

    public class СумБалансК1Т
    {
        private СумБалК1Тип _sumbalk1T;
        public СумБалансК1Т(СумБалК1Тип sumbalk1T)
        {
            _sumbalk1T = sumbalk1T;
        }

        [InCameralCheckName("ДеятОказУсл")]
        public double ДеятОказУсл
        {
            get { return XmlConvert.ToDouble(_sumbalk1T.ДеятОказУсл ?? "0"); }
        }

        [InCameralCheckName("Итого")]
        public double Итого
        {
            get { return XmlConvert.ToDouble(_sumbalk1T.Итого ?? "0"); }
        }
    }

    public class БалансК2Т
    {
        private ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр _balk2T;
        public БалансК2Т(ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр balk2T)
        {
            _balk2T = balk2T;
        }

        [InCameralCheckName("НачГод")]
        public СумБалансК2Т НачГод
        {
            get { return _balk2T.НачГод.With(s => new СумБалансК2Т(s)); }
        }

        [InCameralCheckName("КонПер")]
        public СумБалансК2Т КонПер
        {
            get { return _balk2T.КонПер.With(s => new СумБалансК2Т(s)); }
        }
    }

    public class СумБалансК2Т
    {
        private СумБалК2Тип _sumbalk2T;
        public СумБалансК2Т(СумБалК2Тип sumbalk2T)
        {
            _sumbalk2T = sumbalk2T;
        }

        [InCameralCheckName("СрВремРасп")]
        public double СрВремРасп
        {
            get { return XmlConvert.ToDouble(_sumbalk2T.СрВремРасп ?? "0"); }
        }

        [InCameralCheckName("Итого")]
        public double Итого
        {
            get { return XmlConvert.ToDouble(_sumbalk2T.Итого ?? "0"); }
        }
    }

    public class СпрТ
    {
        private СправкаТип _sprt;
        public СпрТ(СправкаТип sprt)
        {
            _sprt = sprt;
        }

        [InCameralCheckName("НачГод")]
        public СумСпрТ НачГод
        {
            get { return _sprt.НачГод.With(s => new СумСпрТ(s)); }
        }

        [InCameralCheckName("КонПер")]
        public СумСпрТ КонПер
        {
            get { return _sprt.КонПер.With(s => new СумСпрТ(s)); }
        }
    }

    public class СумСпрТ
    {
        private СумСпрТип _sumsprt;
        public СумСпрТ(СумСпрТип sumsprt)
        {
            _sumsprt = sumsprt;
        }

        [InCameralCheckName("ДеятЦелСр")]
        public double ДеятЦелСр
        {
            get { return XmlConvert.ToDouble(_sumsprt.ДеятЦелСр ?? "0"); }
        }

        [InCameralCheckName("ДеятОказУсл")]
        public double ДеятОказУсл
        {
            get { return XmlConvert.ToDouble(_sumsprt.ДеятОказУсл ?? "0"); }
        }

        [InCameralCheckName("Итого")]
        public double Итого
        {
            get { return XmlConvert.ToDouble(_sumsprt.Итого ?? "0"); }
        }
    }

    public class СпрВпТ
    {
        private СправВпТип _sprvpt;
        public СпрВпТ(СправВпТип sprvpt)
        {
            _sprvpt = sprvpt;
        }

        [InCameralCheckName("Наимпок")]
        public string Наимпок
        {
            get { return _sprvpt.НаимПок ?? "0"; }
        }

        [InCameralCheckName("НачГод")]
        public СумСпрТ НачГод
        {
            get { return _sprvpt.НачГод.With(s => new СумСпрТ(s)); }
        }

        [InCameralCheckName("КонПер")]
        public СумСпрТ КонПер
        {
            get { return _sprvpt.КонПер.With(s => new СумСпрТ(s)); }
        }
    }



[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class ФайлДокумент {
    
    private ФайлДокументСвНП свНПField;
    
    private ФайлДокументПодписант подписантField;
    
    private ФайлДокументБаланс балансField;
    
    private ФайлДокументКНД кНДField;
    
    private string датаДокField;
    
    private string периодField;
    
    private string отчетГодField;
    
    private string номКоррField;
    
    private ФайлДокументОКЕИ оКЕИField;
    
        public ФайлДокумент() {
            this.балансField = new ФайлДокументБаланс();
            this.подписантField = new ФайлДокументПодписант();
            this.свНПField = new ФайлДокументСвНП();
        }
    
        public ФайлДокументСвНП СвНП {
            get {
                return this.свНПField;
            }
            set {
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

    public ФайлДокументБаланс Баланс
    {
        get
        {
            return this.балансField;
        }
        set
        {
            this.балансField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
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
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период {
            get {
                return this.периодField;
            }
            set {
                this.периодField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ОтчетГод {
            get {
                return this.отчетГодField;
            }
            set {
                this.отчетГодField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКорр {
            get {
                return this.номКоррField;
            }
            set {
                this.номКоррField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументОКЕИ ОКЕИ {
            get {
                return this.оКЕИField;
            }
            set {
                this.оКЕИField = value;
            }
        }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class ФайлДокументСвНП {
    
    private ФайлДокументСвНПНПЮЛ нПЮЛField;
    
    private string оКПОField;
    
    private string оКАТОField;
    
    private string оКПО_УчрField;
    
    private string главаБКField;
    
        public ФайлДокументСвНП() {
            this.нПЮЛField = new ФайлДокументСвНПНПЮЛ();
        }
    
        public ФайлДокументСвНПНПЮЛ НПЮЛ {
            get {
                return this.нПЮЛField;
            }
            set {
                this.нПЮЛField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКПО {
            get {
                return this.оКПОField;
            }
            set {
                this.оКПОField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКАТО {
            get {
                return this.оКАТОField;
            }
            set {
                this.оКАТОField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКПО_Учр {
            get {
                return this.оКПО_УчрField;
            }
            set {
                this.оКПО_УчрField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ГлаваБК {
            get {
                return this.главаБКField;
            }
            set {
                this.главаБКField = value;
            }
        }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class ФайлДокументСвНПНПЮЛ {
    
    private string наимОргField;
    
    private string иННЮЛField;
    
    private string кППField;
    
    private string наимОПField;
    
    private string учредитField;
    
    private string учредПолнField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string НаимОрг {
        get {
            return this.наимОргField;
        }
        set {
            this.наимОргField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ИННЮЛ {
        get {
            return this.иННЮЛField;
        }
        set {
            this.иННЮЛField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string КПП {
        get {
            return this.кППField;
        }
        set {
            this.кППField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string НаимОП {
        get {
            return this.наимОПField;
        }
        set {
            this.наимОПField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Учредит {
        get {
            return this.учредитField;
        }
        set {
            this.учредитField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string УчредПолн {
        get {
            return this.учредПолнField;
        }
        set {
            this.учредПолнField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
public class ДолгНеКредТип {
    
    private СправкаТип всегоField;
    
    private System.Collections.Generic.List<СправВпТип> вПокДолгНКрField;
    
    private string номСчетЗабField;
    
        public ДолгНеКредТип() {
            this.вПокДолгНКрField = new System.Collections.Generic.List<СправВпТип>();
            this.всегоField = new СправкаТип();
        }
    
        public СправкаТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute("ВПокДолгНКр")]
        public System.Collections.Generic.List<СправВпТип> ВПокДолгНКр {
            get {
                return this.вПокДолгНКрField;
            }
            set {
                this.вПокДолгНКрField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчетЗаб {
            get {
                return this.номСчетЗабField;
            }
            set {
                this.номСчетЗабField = value;
            }
        }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
public class СправкаТип {
    
    private СумСпрТип начГодField;
    
    private СумСпрТип конПерField;
    
        public СправкаТип() {
            this.конПерField = new СумСпрТип();
            this.начГодField = new СумСпрТип();
        }
    
        public СумСпрТип НачГод {
            get {
                return this.начГодField;
            }
            set {
                this.начГодField = value;
            }
        }
    
        public СумСпрТип КонПер {
            get {
                return this.конПерField;
            }
            set {
                this.конПерField = value;
            }
        }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
public class СумСпрТип {
    
    private string деятЦелСрField;
    
    private bool деятЦелСрFieldSpecified;
    
    private string деятОказУслField;
    
    private bool деятОказУслFieldSpecified;
    
    private string итогоField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ДеятЦелСр {
        get {
            return this.деятЦелСрField;
        }
        set {
            this.деятЦелСрField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ДеятЦелСрSpecified {
        get {
            return this.деятЦелСрFieldSpecified;
        }
        set {
            this.деятЦелСрFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ДеятОказУсл {
        get {
            return this.деятОказУслField;
        }
        set {
            this.деятОказУслField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ДеятОказУслSpecified {
        get {
            return this.деятОказУслFieldSpecified;
        }
        set {
            this.деятОказУслFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Итого {
        get {
            return this.итогоField;
        }
        set {
            this.итогоField = value;
        }
    }
}
}
