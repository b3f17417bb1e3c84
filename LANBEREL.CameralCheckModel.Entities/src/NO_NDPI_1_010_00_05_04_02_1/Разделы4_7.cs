using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1
{
    
    #region Razdel4


    public class Раздел_4
    {
        private ФайлДокументНДПИИсчУплНалНов _ischUplNalGas;

        public Раздел_4(ФайлДокументНДПИИсчУплНалНов ischUplNalGas)
        {
            _ischUplNalGas = ischUplNalGas;
        }

        #region Р4Текст1-7

           
        [InCameralCheckName("Р4Строка010")]
        public string Р4Строка010
        {
            get { return ((ФайлДокументНДПИИсчУплНалНов)_ischUplNalGas).КодДПИ.ToString() ?? string.Empty; }
        }
        
        [InCameralCheckName("Р4Строка020")]
        public string Р4Строка020
        {
            get { return ((ФайлДокументНДПИИсчУплНалНов)_ischUplNalGas).КБК ?? string.Empty; }
        }
      
        [InCameralCheckName("Р4Строка030")]
        public string Р4Строка030
        {
            get { return _ischUplNalGas.ОКЕИ ?? string.Empty; }
        }
         
        [InCameralCheckName("Р4Строка040")]
        public string Р4Строка040
        {
            get { return  _ischUplNalGas.ОКТМО ?? string.Empty; }
        }

        [InCameralCheckName("Р4Строка060")]
        public string Р4Строка060
        {
            get { return  _ischUplNalGas.НаимМест  ?? string.Empty; }
        }
       
        

        [InCameralCheckName("Р4Строка070")]
        public string Р4Строка070
        {
            get { return  _ischUplNalGas.НачДобУВС??string.Empty; }
        }

        [InCameralCheckName("Р4Строка070доп")]
        [XmlIgnore]
        public List<Р4Строка070доп> Р4Строка070доп
        {
            get { return _ischUplNalGas.КолПИНалОсн.Select(s => new Р4Строка070доп(s)).ToList(); }
        }

        [InCameralCheckName("Р4Строка080")]
        public double Р4Строка080
        {
            get { return _ischUplNalGas.СтоимЕдПИ; }
        }

   [InCameralCheckName("Р4Строка090")]
        public double Р4Строка090
        {
            get { return _ischUplNalGas.СтоимЕдПИМин; }
        }
        
        [InCameralCheckName("Р4Строка130")]
        public double Р4Строка130
        {
            get { return _ischUplNalGas.НалБаза; }
        }
        
        [InCameralCheckName("Р4Строка140")]
        public double Р4Строка140
        {
            get { return XmlConvert.ToDouble(_ischUplNalGas.НалИсчисл ?? "0"); }
        }
        #endregion
    }

    public class Р4Строка070доп
    {
        private ФайлДокументНДПИИсчУплНалНовКолПИНалОсн _kolPI;

        public Р4Строка070доп(ФайлДокументНДПИИсчУплНалНовКолПИНалОсн kolPI)
        {
            _kolPI = kolPI;

        
        }

        [InCameralCheckName("Р4доп070ст1")]
        public int Р4доп070ст1
        {
            get { return XmlConvert.ToInt32(((ФайлДокументНДПИИсчУплНалНовКолПИНалОсн)_kolPI).КодОснов ?? "0"); }
        }

        [InCameralCheckName("Р4доп070ст2")]
        public double Р4доп070ст2
        {
            get { return ((ФайлДокументНДПИИсчУплНалНовКолПИНалОсн)_kolPI).КолПИНал; }
        }
    }


    #endregion

    #region Razdel5

    public class Раздел_5
    {
        private ФайлДокументНДПИИсчУплНалИскл _ischUplNalIskl;

        public Раздел_5(ФайлДокументНДПИИсчУплНалИскл ischUplNalIskl)
        {
            _ischUplNalIskl = ischUplNalIskl;
        }

        #region Р5Текст1-7

        
        [InCameralCheckName("Р5Строка010")]
        public string Р5Строка010
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).КодДПИ ?? string.Empty; }
        }
        
        [InCameralCheckName("Р5Строка020")]
        public string Р5Строка020
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).КБК ?? string.Empty; }
        }
        
        [InCameralCheckName("Р5Строка030")]
        public string Р5Строка030
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).ОКЕИ ?? string.Empty; }
        }
         
        [InCameralCheckName("Р5Строка040")]
        public double Р5Строка040
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).НалСтавка; }
        }

        [InCameralCheckName("Разделы_51")]
        [XmlIgnore]
        public List<Раздел_51> Разделы_51
        {
            get { return _ischUplNalIskl.КолПИУчНал.Select(s => new Раздел_51(s)).ToList(); }
        }
     
        [InCameralCheckName("Р52Строка070")]
        public double Р52Строка070
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.
                СтоимЕдПИ; }
        }

        [InCameralCheckName("Р52Строка080")]
        public double Р52Строка080
        {
            get
            {
                return ((ФайлДокументНДПИИсчУплНалИскл) _ischUplNalIskl).РасчНалУпл.
                    ДоляДрМетДПИ;
            }
        }

        [InCameralCheckName("Р52Строка090")]
        public double Р52Строка090
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.КолРеалДПИ; }
        }

        [InCameralCheckName("Р52Строка100")]
        public double Р52Строка100
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.ВырРеалДПИ; }
        }

        
        [InCameralCheckName("Р52Строка110")]
        public double Р52Строка110
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.ВырРеалДПИ1053; }
        }

        [InCameralCheckName("Р52Строка120")]
        public double Р52Строка120
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.РасхНПДост; }
        }

        [InCameralCheckName("Р52Строка130")]
        public double Р52Строка130
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.РасхНПАфнж; }
        }

        [InCameralCheckName("Р52Строка140")]
        public double Р52Строка140
        {
            get { return ((ФайлДокументНДПИИсчУплНалИскл)_ischUplNalIskl).РасчНалУпл.НалБаза; }
        }

        #endregion
    }

    public class Раздел_51
    {
        private  ФайлДокументНДПИИсчУплНалИсклКолПИУчНал _kolPIUchNal;
        public Раздел_51(ФайлДокументНДПИИсчУплНалИсклКолПИУчНал kolPIUchNal)
        {
            _kolPIUchNal = kolPIUchNal;
        }

        [InCameralCheckName("Р51Строка050")]
        public string Р51Строка050
        {
            get { return ((ФайлДокументНДПИИсчУплНалИсклКолПИУчНал)_kolPIUchNal).ОКТМО ?? string.Empty; }
        }


        [InCameralCheckName("Разделы_51Строки")]
        [XmlIgnore]
        public List<Разделы_51Строки> Разделы_311Строки
        {
            get { return _kolPIUchNal.КолПИНалОсн.Select(s => new Разделы_51Строки(s)).ToList(); }
        }
        }


    public class Разделы_51Строки
    {
        private ФайлДокументНДПИИсчУплНалИсклКолПИУчНалКолПИНалОсн _neftUchNedr;

        public Разделы_51Строки(ФайлДокументНДПИИсчУплНалИсклКолПИУчНалКолПИНалОсн neftUchNedr)
        {
            _neftUchNedr = neftUchNedr;
        }

        [InCameralCheckName("Р51гр1")]
        public int Р51гр1
        {
            get { return XmlConvert.ToInt32(_neftUchNedr.КодОснов ?? "0"); }
        }

        [InCameralCheckName("Р51гр2")]
        public double Р51гр2
        {
            get { return _neftUchNedr.КолПИНал; }
        }

        [InCameralCheckName("Р51гр3")]
        public double Р51гр3
        {
            get { return _neftUchNedr.КоэфКподз; }
        }

        [InCameralCheckName("Р51гр4")]
        public string Р51гр4
        {
            get { return _neftUchNedr.КоэфКтд.ToString(); }
        }


    }

    #endregion

    #region Razdel52


    public class Раздел_52
    {
        private ФайлДокументНДПИИсчУплНалИсклРасчНалУпл _kolPIUchNal;
        public Раздел_52(ФайлДокументНДПИИсчУплНалИсклРасчНалУпл kolPIUchNal)
        {
            _kolPIUchNal = kolPIUchNal;
        }

        [InCameralCheckName("Р52Строка070")]
        public double Р52Строка070
        {
            get { return ((ФайлДокументНДПИИсчУплНалИсклРасчНалУпл)_kolPIUchNal).СтоимЕдПИ; }
        }
    }
    
    #endregion

    #region Razdel6

    public class Раздел_6
    {
        private ФайлДокументНДПИСтоимЕдДПИ _ischUplNalUg;
         public Раздел_6(ФайлДокументНДПИСтоимЕдДПИ ischUplNalUg)
        {
            _ischUplNalUg = ischUplNalUg;
        }

        [InCameralCheckName("Р61Строка010")]
        public double Р61Строка010
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.ПрРасхДобПер; }
        }

        
        [InCameralCheckName("Р61Строка020")]
        public double Р61Строка020
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.ОстНПНачПер ; }
        }

        [InCameralCheckName("Р61Строка030")]
        public double Р61Строка030
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.ОстНПКонПер; }
        }

        [InCameralCheckName("Р61Строка040")]
        public double Р61Строка040
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.ПрРасхДПИПер; }
        }

        [InCameralCheckName("Р61Строка050")]
        public double Р61Строка050
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.ВнереалРасхДПИ; }
        }

        [InCameralCheckName("Р61Строка060")]
        public double Р61Строка060
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.КосвРасхДПИ; }
        }

        [InCameralCheckName("Р61Строка070")]
        public double Р61Строка070
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.КосвРасхДр; }
        }

        [InCameralCheckName("Р61Строка080")]
        public double Р61Строка080
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.ПрРасхПерОбщ; }
        }

        [InCameralCheckName("Р61Строка090")]
        public double Р61Строка090
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.КосвИнРасхПер; }
        }


        [InCameralCheckName("Р61Строка100")]
        public double Р61Строка100
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОбщ.РасхОбщДобПер; }
        }


        [InCameralCheckName("Р62Строки")]
        [XmlIgnore]
        public List<Р62Строки> Р62Строки
        {
            get { return ((ФайлДокументНДПИСтоимЕдДПИ)_ischUplNalUg).СумРасхДПИОтд.СумРасхДПИКод.Select(s => new Р62Строки(s)).ToList(); }

        }

    }

    public class Р62Строки
    {
        private ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИКод _kolPIUchNal;

        public Р62Строки(ФайлДокументНДПИСтоимЕдДПИСумРасхДПИОтдСумРасхДПИКод kolPIUchNal)
        {
            _kolPIUchNal = kolPIUchNal;
        }

        [InCameralCheckName("Р62гр1")]
        public string Р62гр1
        {
            get { return _kolPIUchNal.КодДПИ ?? string.Empty; }
        }

        [InCameralCheckName("Р62гр2")]
        public double Р62гр2
        {
            get { return _kolPIUchNal.КоличДПИ; }
        }

        [InCameralCheckName("Р62гр3")]
        public double Р62гр3
        {
            get { return _kolPIUchNal.ДоляДПИОбщКол; }
        }

        [InCameralCheckName("Р62гр4")]
        public double Р62гр4
        {
            get { return _kolPIUchNal.СумРасхДобПИ; }
        }
    }
    #endregion

    #region Razdel7

    public class Раздел_7
    {
        private ФайлДокументНДПИИсчУплНалУг _ischUplNalUg;
        public Раздел_7(ФайлДокументНДПИИсчУплНалУг ischUplNalUg)
        {
            _ischUplNalUg = ischUplNalUg;
        }

        [InCameralCheckName("Р7Строка010")]
        public string Р7Строка010
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).КБК ?? string.Empty; }
        }

        [InCameralCheckName("Р7Строка030")]
        public string Р7Строка030
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).ОКЕИ ?? string.Empty; }
        }

        [InCameralCheckName("Р7Строка040")]
        public string Р7Строка040
        {
            get { return _ischUplNalUg.ОКТМО ?? string.Empty; }
        }

        [InCameralCheckName("Р7Строка050")]
        public string Р7Строка050
        {
            get { return _ischUplNalUg.Ктд.ToString() ?? string.Empty; }
        }

        [InCameralCheckName("Р71Строки")]
        [XmlIgnore]
        public List<Р71Строки> Р71Строки
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).ДанДПИУг.Select(s => new Р71Строки(s)).ToList(); }
        }

        [InCameralCheckName("Р72Строка060")]
        public double Р72Строка060
        {
            get { return XmlConvert.ToDouble(((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.ОстНачПер ?? "0"); }
        }

        [InCameralCheckName("Р72Строка070")]
        public double Р72Строка070
        {
            get
            {
                return XmlConvert.ToDouble(((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.РасхОТПер.РасхОТПерВс ??
                                        "0");
            }
        }

        [InCameralCheckName("Р72Строка080")]
        public double Р72Строка080
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.РасхОТПер.МатРасх; }
        }

        [InCameralCheckName("Р72Строка090")]
        public double Р72Строка090
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.РасхОТПер.РасхАмИмущ; }
        }

        [InCameralCheckName("Р72Строка100")]
        public double Р72Строка100
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.РасхОТПер.РасхРекон; }
        }

        [InCameralCheckName("Р72Строка110")]
        public double Р72Строка110
        {
            get { return XmlConvert.ToDouble(((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.РасхОТВыч ?? "0"); }
        }

        [InCameralCheckName("Р72Строка120")]
        public double Р72Строка120
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалУпл.КоэфКт; }
        }

        [InCameralCheckName("Р72Строка130")]
        public double Р72Строка130
        {
            get { return XmlConvert.ToDouble(_ischUplNalUg.РасчНалУпл.ИсчислУчУг ?? "0"); }
        }

        [InCameralCheckName("Р72Строка140")]
        public double Р72Строка140
        {
            get { return XmlConvert.ToDouble(_ischUplNalUg.РасчНалУпл.НалВычПред ?? "0"); }
        }

        [InCameralCheckName("Р72Строка150")]
        public double Р72Строка150
        {
            get { return XmlConvert.ToDouble(_ischUplNalUg.РасчНалУпл.ИсчислПерУпл ?? "0"); }
        }

        [InCameralCheckName("Р72Строка160")]
        public double Р72Строка160
        {
            get { return XmlConvert.ToDouble(_ischUplNalUg.РасчНалУпл.ОстКонПер ?? "0"); }
        }

        [InCameralCheckName("Раздел73")]
        [XmlIgnore]
        public List<Раздел73> Раздел73
        {
            get { return ((ФайлДокументНДПИИсчУплНалУг)_ischUplNalUg).РасчНалВыч.Select(s => new Раздел73(s)).ToList(); }
        }
    }

    public class Р71Строки
    {
        private ФайлДокументНДПИИсчУплНалУгДанДПИУгУч _kolPIUchNal;

        public Р71Строки(ФайлДокументНДПИИсчУплНалУгДанДПИУгУч kolPIUchNal)
        {
            _kolPIUchNal = kolPIUchNal;
        }

        [InCameralCheckName("Р71гр1")]
        public string Р71гр1
        {
            get { return _kolPIUchNal.КодДПИ ?? string.Empty; }
        }

        [InCameralCheckName("Р71гр2")]
        public string Р71гр2
        {
            get { return _kolPIUchNal.КодОснов ?? string.Empty; }
        }

        [InCameralCheckName("Р71гр3")]
        public double Р71гр3
        {
            get { return _kolPIUchNal.КолДПИ; }
        }
    }

    public class Раздел73
    {
        private ФайлДокументНДПИИсчУплНалУгРасчНалВычПер _kolPIUchNal;

        public Раздел73(ФайлДокументНДПИИсчУплНалУгРасчНалВычПер kolPIUchNal)
        {
            _kolPIUchNal = kolPIUchNal;
        }

        [InCameralCheckName("Р73Строка180")]
        public double Р73Строка180
        {
            get { return XmlConvert.ToDouble(_kolPIUchNal.НалВычНач ?? "0"); }
        }

        [InCameralCheckName("Р73Строка190")]
        public double Р73Строка190
        {
            get { return XmlConvert.ToDouble(_kolPIUchNal.НалВычПред ?? "0"); }
        }

        [InCameralCheckName("Р73Строка200")]
        public double Р73Строка200
        {
            get { return XmlConvert.ToDouble(_kolPIUchNal.НалВычТек ?? "0"); }
        }

        [InCameralCheckName("Р73Строка210")]
        public double Р73Строка210
        {
            get { return XmlConvert.ToDouble(_kolPIUchNal.ОстНалВычКон ?? "0"); }
        }
    }
    #endregion


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private ФайлДокументСвНП свНПField;
        
        private ФайлДокументПодписант подписантField;
        
        private ФайлДокументНДПИ нДПИField;
        
        private ФайлДокументКНД кНДField;
        
        private string датаДокField;
        
        private ФайлДокументПериод периодField;
        
        private string отчетГодField;
        
        private string кодНОField;
        
        private string номКоррField;
        
        private ФайлДокументПоМесту поМестуField;
        
        public ФайлДокумент() {
            this.нДПИField = new ФайлДокументНДПИ();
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
        
        public ФайлДокументПодписант Подписант {
            get {
                return this.подписантField;
            }
            set {
                this.подписантField = value;
            }
        }
        
        public ФайлДокументНДПИ НДПИ {
            get {
                return this.нДПИField;
            }
            set {
                this.нДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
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
        public ФайлДокументПериод Период {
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
        public string КодНО {
            get {
                return this.кодНОField;
            }
            set {
                this.кодНОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомКорр {
            get {
                return this.номКоррField;
            }
            set {
                this.номКоррField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПоМесту ПоМесту {
            get {
                return this.поМестуField;
            }
            set {
                this.поМестуField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвНП {
        
        private object itemField;
        
        private string оКВЭДField;
        
        private string тлфField;
        
        [System.Xml.Serialization.XmlElementAttribute("НПФЛ", typeof(ФайлДокументСвНПНПФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("НПЮЛ", typeof(ФайлДокументСвНПНПЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВЭД {
            get {
                return this.оКВЭДField;
            }
            set {
                this.оКВЭДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Тлф {
            get {
                return this.тлфField;
            }
            set {
                this.тлфField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвНПНПФЛ {
        
        private ФИОТип фИОField;
        
        private string иННФЛField;
        
        public ФайлДокументСвНПНПФЛ() {
            this.фИОField = new ФИОТип();
        }
        
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class ФИОТип {
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвНПНПЮЛ {
        
        private ФайлДокументСвНПНПЮЛСвРеоргЮЛ свРеоргЮЛField;
        
        private string наимОргField;
        
        private string иННЮЛField;
        
        private string кППField;
        
        public ФайлДокументСвНПНПЮЛ() {
            this.свРеоргЮЛField = new ФайлДокументСвНПНПЮЛСвРеоргЮЛ();
        }
        
        public ФайлДокументСвНПНПЮЛСвРеоргЮЛ СвРеоргЮЛ {
            get {
                return this.свРеоргЮЛField;
            }
            set {
                this.свРеоргЮЛField = value;
            }
        }
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвНПНПЮЛСвРеоргЮЛ {
        
        private ФайлДокументСвНПНПЮЛСвРеоргЮЛФормРеорг формРеоргField;
        
        private string иННЮЛField;
        
        private string кППField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвНПНПЮЛСвРеоргЮЛФормРеорг ФормРеорг {
            get {
                return this.формРеоргField;
            }
            set {
                this.формРеоргField = value;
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
    }
}
