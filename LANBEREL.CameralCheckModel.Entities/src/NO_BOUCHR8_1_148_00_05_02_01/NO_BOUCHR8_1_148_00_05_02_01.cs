/*
 * Reads an XML file with root element Файл into NO_BOUCHR8_1_148_00_05_02_01 and exposes its
 * balance data through small read-only view objects whose members carry InCameralCheckName tags.
 * The root class holds the serialized state: Документ plus three root attributes. Its tagged
 * properties walk from Документ.Баланс down to one section and hand that section to With, which
 * builds a view such as Актив or Справка3. Each view keeps only the section it was built with, and
 * every property read wraps one row of that section in a new БалансТ. ТитульныйЛист instead keeps
 * the root object and parses the year and period strings from Документ on each read. Nothing is
 * cached, so each root getter call walks Документ again.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01
{
    /// <summary>
    /// XmlRoot binds this class to the Файл element. ИдФайл, ВерсПрог and ВерсФорм become
    /// attributes of that element, and Документ, which has no XML attribute, becomes a child
    /// element named after the property.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    [InCameralCheckName("ДОКУМЕНТ")]
    public class NO_BOUCHR8_1_148_00_05_02_01 : AbstractDeclarationProxy<NO_BOUCHR8_1_148_00_05_02_01>
    {
        /// <summary>
        /// Backing field of Документ. The constructor fills it, so a new instance starts with an
        /// empty ФайлДокумент, not null.
        /// </summary>
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        /// <summary>
        /// Returns a new title-page view on every call and passes this, not the current Документ,
        /// so the view reads whatever Документ holds when its own members are read.
        /// </summary>
        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист
        {
            get
            {
                return new ТитульныйЛист(this);
            }
        }


        /// <summary>
        /// Актив, Актив1, Актив2 and Актив3 all wrap the same НефинАктив section and split its rows
        /// by code range: 010–024, 030–043, 050–081 and 090–150. Only the last step goes through
        /// With; Документ, Баланс and Актив are reached by plain member access.
        /// </summary>
        [InCameralCheckName("Актив")]
        public Актив Актив
        {
            get
            {
                return Документ.Баланс.Актив.НефинАктив.With(e => new Актив(e));
            }

        }

        [InCameralCheckName("Актив1")]
        public Актив1 Актив1
        {
            get
            {
                return Документ.Баланс.Актив.НефинАктив.With(e => new Актив1(e));
            }

        }

        [InCameralCheckName("Актив2")]
        public Актив2 Актив2
        {
            get
            {
                return Документ.Баланс.Актив.НефинАктив.With(e => new Актив2(e));
            }

        }

        [InCameralCheckName("Актив3")]
        public Актив3 Актив3
        {
            get
            {
                return Документ.Баланс.Актив.НефинАктив.With(e => new Актив3(e));
            }

        }

        [InCameralCheckName("Актив4")]
        public Актив4 Актив4
        {
            get
            {
                // Актив4 to Актив6 wrap ФинАктив rather than НефинАктив. All three views are built
                // over the same section object.
                return Документ.Баланс.Актив.ФинАктив.With(e => new Актив4(e));
            }

        }

        [InCameralCheckName("Актив5")]
        public Актив5 Актив5
        {
            get
            {
                return Документ.Баланс.Актив.ФинАктив.With(e => new Актив5(e));
            }

        }

        [InCameralCheckName("Актив6")]
        public Актив6 Актив6
        {
            get
            {
                return Документ.Баланс.Актив.ФинАктив.With(e => new Актив6(e));
            }

        }

        [InCameralCheckName("Актив7")]
        public Актив7 Актив7
        {
            get
            {
                // Unlike the other asset views, Актив7 wraps the whole Актив section, not one of
                // its subsections.
                return Документ.Баланс.Актив.With(e => new Актив7(e));
            }

        }

        [InCameralCheckName("Пассив")]
        public Пассив Пассив
        {
            get
            {
                // Пассив and Пассив1 both wrap the Обязат subsection. Пассив2 below wraps the
                // whole Пассив section.
                return Документ.Баланс.Пассив.Обязат.With(e => new Пассив(e));
            }
        }

        [InCameralCheckName("Пассив1")]
        public Пассив1 Пассив1
        {
            get
            {
                return Документ.Баланс.Пассив.Обязат.With(e => new Пассив1(e));
            }
        }


        [InCameralCheckName("Пассив2")]
        public Пассив2 Пассив2
        {
            get
            {
                return Документ.Баланс.Пассив.With(e => new Пассив2(e));
            }
        }


        /// <summary>
        /// The tag and property name run one ahead of the returned type: Справка1 returns Справка,
        /// Справка2 returns Справка1, and so on up to Справка9, which returns Справка8. All nine
        /// wrap the same СпрИмущОбЗС section.
        /// </summary>
        [InCameralCheckName("Справка1")]
        public Справка Справка1
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка(e));
            }
        }

        [InCameralCheckName("Справка2")]
        public Справка1 Справка2
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка1(e));
            }
        }

        [InCameralCheckName("Справка3")]
        public Справка2 Справка3
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка2(e));
            }
        }

        [InCameralCheckName("Справка4")]
        public Справка3 Справка4
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка3(e));
            }
        }

        [InCameralCheckName("Справка5")]
        public Справка4 Справка5
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка4(e));
            }
        }

        [InCameralCheckName("Справка6")]
        public Справка5 Справка6
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка5(e));
            }
        }

        [InCameralCheckName("Справка7")]
        public Справка6 Справка7
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка6(e));
            }
        }

        [InCameralCheckName("Справка8")]
        public Справка7 Справка8
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка7(e));
            }
        }

        [InCameralCheckName("Справка9")]
        public Справка8 Справка9
        {
            get
            {
                return Документ.Баланс.СпрИмущОбЗС.With(e => new Справка8(e));
            }
        }

        /// <summary>
        /// XmlSerializer runs this parameterless constructor before it reads child elements. If the
        /// input has no Документ element, Документ keeps this empty instance instead of becoming
        /// null.
        /// </summary>
        public NO_BOUCHR8_1_148_00_05_02_01()
        {
            this.документField = new ФайлДокумент();
        }

        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }
        
        /// <summary>
        /// Written and read as an attribute of the Файл element, not as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }
        
        /// <summary>
        /// Serialized as an attribute of Файл, so XmlSerializer must be able to map ФайлВерсФорм to
        /// a simple attribute value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }
    }

    /// <summary>
    /// Title-page view over the root object. It holds no copies of values; each property reads
    /// _otch.Документ at the moment of the call.
    /// </summary>
    public class ТитульныйЛист
    {
        private NO_BOUCHR8_1_148_00_05_02_01 _otch;

        public ТитульныйЛист(NO_BOUCHR8_1_148_00_05_02_01 otch)
        {
            _otch = otch;
        }

        [InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод
        {
            get 
            {
                // Starts at 0 because int.TryParse writes 0 to x whenever parsing fails.
                int x = 0;
                // The return value of TryParse is ignored. For null, empty, non-numeric or
                // out-of-range text the year comes back as 0 and nothing is thrown. Examples:
                // "2015" gives 2015; " 2015 " also gives 2015, since surrounding whitespace is
                // allowed; "2015г" and "99999999999" give 0.
                int.TryParse(_otch.Документ.ОтчетГод, out x);
                return x;
            }
            
        }

        [InCameralCheckName("Период")]
        public int Период
        {
            // A null period becomes "0" and so yields 0. Unlike ОтчетныйГод, any other bad text
            // throws: XmlConvert.ToInt32 raises FormatException for "" or "3a" and
            // OverflowException for values beyond Int32. It parses the XML Schema form
            // independently of culture, so "21" gives 21.
            get { return XmlConvert.ToInt32(_otch.Документ.Период ?? "0"); }
        } 

    }


    /// <summary>
    /// Asset view over НефинАктив covering two five-row blocks: БалансОС gives codes 010–014 and
    /// АмортОС gives 020–024. In both blocks the last code digit follows the same order: Всего,
    /// НедИмущУчр, ОЦДИмущУчр, ИнДИмущУчр, ПрЛизинг.
    /// </summary>
    public class Актив
    {
        private ФайлДокументБалансАктивНефинАктив _act;

        public Актив(ФайлДокументБалансАктивНефинАктив act)
        {
            _act = act;
        }

        [InCameralCheckName("Код010")]
        public БалансТ Код010
        {
            get
            {
                // Each read builds a new БалансТ from the Всего row. _act.БалансОС itself is
                // accessed directly; only the row is passed to With.
                return _act.БалансОС.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код011")]
        public БалансТ Код011
        {
            get
            {
                return _act.БалансОС.НедИмущУчр.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код012")]
        public БалансТ Код012
        {
            get
            {
                return _act.БалансОС.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код013")]
        public БалансТ Код013
        {
            get
            {
                return _act.БалансОС.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код014")]
        public БалансТ Код014
        {
            get
            {
                return _act.БалансОС.ПрЛизинг.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код020")]
        public БалансТ Код020
        {
            get
            {
                return _act.АмортОС.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код021")]
        public БалансТ Код021
        {
            get
            {
                return _act.АмортОС.НедИмущУчр.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код022")]
        public БалансТ Код022
        {
            get
            {
                return _act.АмортОС.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код023")]
        public БалансТ Код023
        {
            get
            {
                return _act.АмортОС.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код024")]
        public БалансТ Код024
        {
            get
            {
                return _act.АмортОС.ПрЛизинг.With(s => new БалансТ(s));
            }
        }
    }

    /// <summary>
    /// Asset view over НефинАктив. ОстатОС fills codes 030–034 in the same five-row order as in
    /// Актив. НеМатАктБС has no НедИмущУчр row, so codes 041–043 shift by one: 031 is НедИмущУчр,
    /// but 041 is ОЦДИмущУчр.
    /// </summary>
    public class Актив1
    {
        private ФайлДокументБалансАктивНефинАктив _act1;

        public Актив1(ФайлДокументБалансАктивНефинАктив act1)
        {
            _act1 = act1;
        }

        [InCameralCheckName("Код030")]
        public БалансТ Код030
        {
            get
            {
                return _act1.ОстатОС.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код031")]
        public БалансТ Код031
        {
            get
            {
                return _act1.ОстатОС.НедИмущУчр.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код032")]
        public БалансТ Код032
        {
            get
            {
                return _act1.ОстатОС.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код033")]
        public БалансТ Код033
        {
            get
            {
                return _act1.ОстатОС.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код034")]
        public БалансТ Код034
        {
            get
            {
                return _act1.ОстатОС.ПрЛизинг.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код040")]
        public БалансТ Код040
        {
            get
            {
                // Total for the НеМатАктБС block. Its breakdown starts with ОЦДИмущУчр at 041, not
                // at a НедИмущУчр row.
                return _act1.НеМатАктБС.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код041")]
        public БалансТ Код041
        {
            get
            {
                return _act1.НеМатАктБС.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код042")]
        public БалансТ Код042
        {
            get
            {
                return _act1.НеМатАктБС.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код043")]
        public БалансТ Код043
        {
            get
            {
                return _act1.НеМатАктБС.ПрЛизинг.With(s => new БалансТ(s));
            }
        }
    }

    /// <summary>
    /// Asset view over НефинАктив. АмортНмА and НеМатАктОС use the four-row layout of the 040 block
    /// for codes 050–053 and 060–063. Код070 wraps НеПроизвАкт itself, which has no breakdown.
    /// МатЗапас supplies only its total, 080, and one part, 081.
    /// </summary>
    public class Актив2
    {
        private ФайлДокументБалансАктивНефинАктив _act2;

        public Актив2(ФайлДокументБалансАктивНефинАктив act2)
        {
            _act2 = act2;
        }

        [InCameralCheckName("Код050")]
        public БалансТ Код050
        {
            get
            {
                return _act2.АмортНмА.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код051")]
        public БалансТ Код051
        {
            get
            {
                return _act2.АмортНмА.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код052")]
        public БалансТ Код052
        {
            get
            {
                return _act2.АмортНмА.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код053")]
        public БалансТ Код053
        {
            get
            {
                return _act2.АмортНмА.ПрЛизинг.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код060")]
        public БалансТ Код060
        {
            get
            {
                return _act2.НеМатАктОС.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код061")]
        public БалансТ Код061
        {
            get
            {
                // This row is read from a member spelled ОЦИмущУчр, not ОЦДИмущУчр as in the
                // sibling blocks. The name must match the НеМатАктОС type.
                return _act2.НеМатАктОС.ОЦИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код062")]
        public БалансТ Код062
        {
            get
            {
                return _act2.НеМатАктОС.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код063")]
        public БалансТ Код063
        {
            get
            {
                return _act2.НеМатАктОС.ПрЛизинг.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код070")]
        public БалансТ Код070
        {
            get
            {
                // НеПроизвАкт is passed straight to БалансТ with no sub-row, so that object itself
                // must be what БалансТ accepts.
                return _act2.НеПроизвАкт.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код080")]
        public БалансТ Код080
        {
            get
            {
                return _act2.МатЗапас.Всего.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код081")]
        public БалансТ Код081
        {
            get
            {
                return _act2.МатЗапас.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }
    }

    /// <summary>
    /// Asset view over НефинАктив covering ВложНеФинАкт for 090–094 and НеФинАктП for 100–104.
    /// Codes 140 and 150 come from single values.
    /// </summary>
    public class Актив3
    {
        private ФайлДокументБалансАктивНефинАктив _act3;

        public Актив3(ФайлДокументБалансАктивНефинАктив act3)
        {
            _act3 = act3;
        }

        [InCameralCheckName("Код090")]
        public БалансТ Код090
        {
            get
            {
                return _act3.ВложНеФинАкт.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код091")]
        public БалансТ Код091
        {
            get
            {
                // This block spells its first detail row НеДИмущУчр, unlike НедИмущУчр in БалансОС
                // and АмортОС.
                return _act3.ВложНеФинАкт.НеДИмущУчр.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код092")]
        public БалансТ Код092
        {
            get
            {
                return _act3.ВложНеФинАкт.ОЦДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код093")]
        public БалансТ Код093
        {
            get
            {
                return _act3.ВложНеФинАкт.ИнДИмущУчр.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код094")]
        public БалансТ Код094
        {
            get
            {
                return _act3.ВложНеФинАкт.ПрЛизинг.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код100")]
        public БалансТ Код100
        {
            get
            {
                // НеФинАктП rows carry a П suffix, such as НеДИмущУчрП and ОЦДИмущУчрП. These
                // names must match that type, not the unsuffixed rows of ВложНеФинАкт.
                return _act3.НеФинАктП.Всего.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код101")]
        public БалансТ Код061
        {
            get
            {
                return _act3.НеФинАктП.НеДИмущУчрП.With(s => new БалансТ(s));
            }
        }


        [InCameralCheckName("Код102")]
        public БалансТ Код102
        {
            get
            {
                return _act3.НеФинАктП.ОЦДИмущУчрП.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код103")]
        public БалансТ Код103
        {
            get
            {
                return _act3.НеФинАктП.ИнДИмущУчрП.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код104")]
        public БалансТ Код104
        {
            get
            {
                return _act3.НеФинАктП.ПрЛизингП.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код140")]
        public БалансТ Код140
        {
            get
            {
                // ИзгГотовПрод, like Итого below, is wrapped directly with no Всего or breakdown
                // rows.
                return _act3.ИзгГотовПрод.With(s => new БалансТ(s));
            }
        }

        [InCameralCheckName("Код150")]
        public БалансТ Код150
        {
            get
            {
                // Код150 wraps the section's Итого value as a single БалансТ, built anew on each
                // read like every other code here.
                return _act3.Итого.With(s => new БалансТ(s));
            }
        }
    }
}
