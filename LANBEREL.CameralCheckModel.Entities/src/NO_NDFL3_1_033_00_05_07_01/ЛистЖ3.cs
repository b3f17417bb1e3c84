using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    public class ЛистЖ3
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПС _dps;

        public ЛистЖ3(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПС dps)
        {
            _dps = dps;
        }

        [InCameralCheckName("Раздел1")]
        public ЛистЖ3Раздел1 Раздел1
        {
            // Builds a new ЛистЖ3Раздел1 around the НПО subsection on each read, so two reads give
            // distinct wrapper objects over the same data.
            get { return _dps.РасчВычДогНПО.With(n => new ЛистЖ3Раздел1(n)); }
        }
        [InCameralCheckName("Раздел2")]
        public ЛистЖ3Раздел2 Раздел2
        {
            get { return _dps.РасчВычДогДПС.With(n => new ЛистЖ3Раздел2(n)); }
        }
        [InCameralCheckName("пп_3")]
        public double Строка210
        {
            get
            {
                // Overall sheet total, read straight from the section; null yields 0, while text
                // that is not an invariant-culture number throws.
                return System.Xml.XmlConvert.ToDouble(_dps.СумВычОбщ ?? "0");
            }
        }
    }

    public class ЛистЖ3Раздел1
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПО _npo;

        public ЛистЖ3Раздел1 (ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПО npo)
        {
            _npo = npo;
        }

        [InCameralCheckName("Строки")]
        public List<ЛистЖ3Раздел1Строка> Строки
        {
            // Materialises a new list on each read, with one row wrapper per РасчСумПВВыч entry in
            // source order; there is no null fallback here, so the collection must be present.
            get { return _npo.РасчСумПВВыч.Select(s => new ЛистЖ3Раздел1Строка(s)).ToList(); }
        }
        [InCameralCheckName("пп_1-3")]
        public double Строка100
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_npo.СумПВВычОбщ ?? "0");
            }
        }
    }

    public class ЛистЖ3Раздел1Строка
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПОРасчСумПВВыч _pv;

        public ЛистЖ3Раздел1Строка(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогНПОРасчСумПВВыч pv)
        {
            _pv = pv;
        }

        [InCameralCheckName("Строка010")]
        public string Строка010
        {
            get
            {
                // The flag and date are passed through as raw text, and null becomes an empty
                // string, so these rows never return null.
                return _pv.ПрДогНПО ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка050")]
        public string Строка050
        {
            get
            {
                return _pv.ДатаДогНПО ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                int a = 0;
                // TryParse leaves a at 0 on failure, so null, non-numeric text such as "12/А" or
                // an out-of-range value such as "99999999999" reads as 0, while "007" reads as 7.
                int.TryParse(_pv.НомДогНПО, out a);
                return a;
            }
        }
        [InCameralCheckName("Строка070")]
        public double Строка070
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_pv.СумПВОбщПер ?? "0");
            }
        }
        [InCameralCheckName("Строка080")]
        public double Строка080
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_pv.СумПВВыч ?? "0");
            }
        }
        [InCameralCheckName("Строка090")]
        public double Строка090
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_pv.СумВычПВПерНА ?? "0");
            }
        }
    }

    public class ЛистЖ3Раздел2
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПС _dps;

        public ЛистЖ3Раздел2 (ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПС dps)
        {
            _dps = dps;
        }

        [InCameralCheckName("Строки")]
        public List<ЛистЖ3Раздел2Строка> Строки
        {
            // Mirrors Раздел1.Строки for the ДПС subsection: each read builds a new list wrapping
            // each РасчСумСВВыч entry, and the collection must be non-null.
            get { return _dps.РасчСумСВВыч.Select(s => new ЛистЖ3Раздел2Строка(s)).ToList(); }
        }
        [InCameralCheckName("пп_2-3")]
        public double Строка200
        {
            get
            {
                // Section total read from the subsection itself, independent of the per-row
                // Строка180 values; nothing here checks that they add up.
                return System.Xml.XmlConvert.ToDouble(_dps.СумСВВычОбщ ?? "0");
            }
        }
    }

    public class ЛистЖ3Раздел2Строка
    {
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПСРасчСумСВВыч _sv;

        public ЛистЖ3Раздел2Строка(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычДогНПО_ДПСРасчВычДогДПСРасчСумСВВыч sv)
        {
            _sv = sv;
        }

        [InCameralCheckName("Строка110")]
        public string Строка110
        {
            get
            {
                return _sv.ПрДогНПО ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка150")]
        public string Строка150
        {
            get
            {
                return _sv.ДатаДогДПС ?? String.Empty;
            }
        }
        [InCameralCheckName("Строка160")]
        public int Строка160
        {
            get
            {
                int a = 0;
                // Parsed the same way as Строка060, so any value TryParse rejects, including null,
                // comes back as 0.
                int.TryParse(_sv.НомДогДПС, out a);
                return a;
            }
        }
        [InCameralCheckName("Строка170")]
        public double Строка170
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_sv.СумСВОбщПер ?? "0");
            }
        }
        [InCameralCheckName("Строка180")]
        public double Строка180
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_sv.СумСВВыч ?? "0");
            }
        }
        [InCameralCheckName("Строка190")]
        public double Строка190
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_sv.СумВычСВПерНА ?? "0");
            }
        }
    }
}
