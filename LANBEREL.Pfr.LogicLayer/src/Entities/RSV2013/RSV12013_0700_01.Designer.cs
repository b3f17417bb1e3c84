namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2013
{
    using System.Linq;
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("ФайлПФР")]
    public partial class RSV12013_0700_01
    {
        private string имяФайлаField;

        private ФайлПФРЗаголовокФайла заголовокФайлаField;

        private ФайлПФРПачкаВходящихДокументов пачкаВходящихДокументовField;

        /// <remarks/>
        public string ИмяФайла
        {
            get
            {
                return this.имяФайлаField;
            }
            set
            {
                this.имяФайлаField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРЗаголовокФайла ЗаголовокФайла
        {
            get
            {
                return this.заголовокФайлаField;
            }
            set
            {
                this.заголовокФайлаField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументов ПачкаВходящихДокументов
        {
            get
            {
                return this.пачкаВходящихДокументовField;
            }
            set
            {
                this.пачкаВходящихДокументовField = value;
            }
        }

        public static RSV12013_0700_01 Create(System.IO.Stream declarationContent)
        {
            return (RSV12013_0700_01)new XmlSerializer(typeof(RSV12013_0700_01)).Deserialize(declarationContent);
        }

        /// <summary>Расчет по страховым взносам на ОПС и ОМС для плательщиков СВ, производящих выплаты ФЛ начиная с 2013 года</summary>
        public Раздел2Тип[] Раздел2
        {
            get
            {
                return ПачкаВходящихДокументов
                    .With(x => x.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДА
                        .With(y => y.Раздел2РасчетПоТарифуДопТарифу
                            .With(z => z.Select(s => new Раздел2Тип(s)).ToArray())));
            }
        }
    }
}
