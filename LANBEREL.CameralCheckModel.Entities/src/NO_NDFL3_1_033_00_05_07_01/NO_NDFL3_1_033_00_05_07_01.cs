/*
 * Maps one XML document with a Файл root onto an object whose named properties expose its parts as
 * wrapper objects. XmlSerializer fills Документ and the three file-level strings, while each
 * computed property builds a new wrapper from Документ.НДФЛ3 on every read. Single-part properties
 * walk through ИтогУплВозв, then either a НалБаза node or СведДохВыч, and return what the With
 * chain yields. List properties replace a null chain result with an empty list.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    /// <summary>
    /// The XmlRoot name fixes the root element this class is read from, and the generic argument of
    /// the base class is this class itself.
    /// </summary>
    [Serializable()]
    [InCameralCheckName("НДФЛ3")]
    [XmlRootAttribute("Файл")]
    public class NO_NDFL3_1_033_00_05_07_01 : AbstractDeclarationProxy<NO_NDFL3_1_033_00_05_07_01>
    {
        /// <summary>
        /// Set to a new ФайлДокумент by the constructor, so it is non-null until null is assigned
        /// through the Документ setter.
        /// </summary>
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private string версФормField;

        /// <summary>
        /// Unlike the other computed properties, this one gets the whole object rather than a node
        /// under НДФЛ3. It never returns null, and each read creates a new ТитульныйЛист.
        /// </summary>
        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист { get { return new ТитульныйЛист(this); } }

        [InCameralCheckName("Раздел1")]
        public Раздел1 Раздел1
        {
            get
            {
                // All five Раздел properties take the same path, НДФЛ3 then ИтогУплВозв, and
                // differ only in the wrapped node. НалБаза13, 30, 35, 9 and 15 feed Раздел1
                // through Раздел5 in that order. With no ?? fallback, the chain's result is
                // returned unchanged, including null.
                return Документ.НДФЛ3.With(f => f.ИтогУплВозв.With(b => b.НалБаза13.With(n => new Раздел1(n))));
            }
        }
        [InCameralCheckName("Раздел2")]
        public Раздел2 Раздел2
        {
            get
            {
                return Документ.НДФЛ3.With(f => f.ИтогУплВозв.With(b => b.НалБаза30.With(n => new Раздел2(n))));
            }
        }
        [InCameralCheckName("Раздел3")]
        public Раздел3 Раздел3
        {
            get
            {
                return Документ.НДФЛ3.With(f => f.ИтогУплВозв.With(b => b.НалБаза35.With(n => new Раздел3(n))));
            }
        }
        [InCameralCheckName("Раздел4")]
        public Раздел4 Раздел4
        {
            get
            {
                return Документ.НДФЛ3.With(f => f.ИтогУплВозв.With(b => b.НалБаза9.With(n => new Раздел4(n))));
            }
        }
        [InCameralCheckName("Раздел5")]
        public Раздел5 Раздел5
        {
            get
            {
                return Документ.НДФЛ3.With(f => f.ИтогУплВозв.With(b => b.НалБаза15.With(n => new Раздел5(n))));
            }
        }
        /// <summary>
        /// Unlike every other list here, this one reads ПодлУплВозв directly under НДФЛ3 and skips
        /// ИтогУплВозв.
        /// </summary>
        [InCameralCheckName("Разделы6")]
        public List<Раздел6> Разделы6
        {
            get
            {
                // Each entry of ПодлУплВозв becomes its own Раздел6. The null fallback covers a
                // missing НДФЛ3 and a missing ПодлУплВозв, which is also reached through With.
                return Документ.НДФЛ3.With(f => f.ПодлУплВозв.With(a => a.Select(x => new Раздел6(x)).ToList()))??new List<Раздел6>();
            }
        }
        [InCameralCheckName("ЛистыА")]
        public List<ЛистА> ЛистыА
        {
            get
            {
                // ИтогУплВозв and СведДохВыч are reached through With, so a missing level yields
                // null and the ?? turns that into an empty list. ДоходИстРФ itself is also
                // reached through With before Select. A new list is built on every get, so
                // adding to it never changes the return.
                return Документ.НДФЛ3.With(f => 
                    f.ИтогУплВозв.With(x => 
                        x.СведДохВыч.With(y=>
                            y.ДоходИстРФ.With(a => a.Select(r=>new ЛистА(r)).ToList())
                            )
                        )
                    )??new List<ЛистА>();
            }
        }
        [InCameralCheckName("ЛистыБ")]
        public List<ЛистБ> ЛистыБ
        {
            get
            {
                // Same shape as ЛистыА but over ДоходИстИно. A null chain result becomes an empty
                // list, so callers can enumerate it without a null check.
                return Документ.НДФЛ3.With(f =>
                    f.ИтогУплВозв.With(x =>
                        x.СведДохВыч.With(y =>
                            y.ДоходИстИно.With(a => a.Select(r => new ЛистБ(r)).ToList())
                            )
                        )
                    ) ?? new List<ЛистБ>();
            }
        }
        [InCameralCheckName("ЛистВ")]
        public ЛистВ ЛистВ
        {
            get
            {
                // From here on, single-sheet properties share the СведДохВыч path with the list
                // properties but have no ?? fallback. Unlike ЛистыА, ЛистыБ and ЛистыД, they pass
                // on a null chain result as is, so callers must check for null.
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ДоходПредпр
                                                                 .With(r => new ЛистВ(r)))));
            }
        }
        [InCameralCheckName("ЛистГ1")]
        public ЛистГ1 ЛистГ1
        {
            get
            {
                // The three Г sheets wrap ДоходОсвПрев, ДоходИгрПриз and ДоходМатВыг respectively,
                // each one node into one sheet.
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                        .With(b => b.СведДохВыч
                                                    .With(n => n.ДоходОсвПрев
                                                               .With(x => new ЛистГ1(x)))));
            }
        }
        [InCameralCheckName("ЛистГ2")]
        public ЛистГ2 ЛистГ2
        {
            get
            {
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                        .With(b => b.СведДохВыч
                                                    .With(n => n.ДоходИгрПриз
                                                               .With(x => new ЛистГ2(x)))));
            }
        }
        [InCameralCheckName("ЛистГ3")]
        public ЛистГ3 ЛистГ3
        {
            get
            {
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(b => b.СведДохВыч
                                                     .With(n => n.ДоходМатВыг
                                                                .With(x => new ЛистГ3(x)))));
            }
        }

        [InCameralCheckName("ЛистыД")]
        public List<ЛистД> ЛистыД
        {
            get
            {
                // Each item of ВычПрофВозн becomes its own ЛистД, in the order the collection
                // enumerates them. For example, two items give a two-element list, and a null
                // chain result gives an empty list.
                return Документ.НДФЛ3
                   .With(f =>
                       f.ИтогУплВозв
                         .With(x =>
                             x.СведДохВыч
                                 .With(y => 
                                      y.ВычПрофВозн.With(a => a.Select(r=> new ЛистД(r)).ToList())))
                   ) ?? new List<ЛистД>();
            }
        }
        [InCameralCheckName("ЛистЕ")]
        public ЛистЕ ЛистЕ
        {
            get
            {
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ВычПродИмущ
                                                                 .With(r => new ЛистЕ(r)))));
            }
        }
        [InCameralCheckName("ЛистЖ1")]
        public ЛистЖ1 ЛистЖ1
        {
            get
            {
                // The Ж sheets map ВычСтанд, ВычСоциал and ВычДогНПО_ДПС to ЛистЖ1, ЛистЖ2 and
                // ЛистЖ3 respectively.
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ВычСтанд
                                                                 .With(r => new ЛистЖ1(r)))));
            }
        }
        [InCameralCheckName("ЛистЖ2")]
        public ЛистЖ2 ЛистЖ2
        {
            get
            {
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ВычСоциал
                                                                 .With(r => new ЛистЖ2(r)))));
            }
        }
        [InCameralCheckName("ЛистЖ3")]
        public ЛистЖ3 ЛистЖ3
        {
            get
            {
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ВычДогНПО_ДПС
                                                                 .With(r => new ЛистЖ3(r)))));
            }
        }

        [InCameralCheckName("ЛистЗ")]
        public ЛистЗ ЛистЗ
        {
            get
            {
                // ДохОперЦБ and ВычИмущНов, used for ЛистИ below, follow the same single-node
                // pattern with no fallback.
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ДохОперЦБ
                                                                 .With(r => new ЛистЗ(r)))));
            }
        }
        [InCameralCheckName("ЛистИ")]
        public ЛистИ ЛистИ
        {
            get
            {
                return Документ.НДФЛ3
                             .With(f => f.ИтогУплВозв
                                         .With(x => x.СведДохВыч
                                                     .With(y => y.ВычИмущНов
                                                                 .With(r => new ЛистИ(r)))));
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Every computed property
        /// except ТитульныйЛист dereferences Документ.НДФЛ3 without a null check, so pre-creating
        /// Документ keeps a fresh instance from throwing NullReferenceException there.
        /// </summary>
        public NO_NDFL3_1_033_00_05_07_01()
        {
            this.документField = new ФайлДокумент();
        }

        /// <summary>
        /// Serialized as the Документ child element. Replacing it through the setter changes what
        /// every computed property reads from the next access on, and assigning null makes those
        /// accesses throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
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
        /// It carries no Xml attribute, so XmlSerializer writes it by default as a child element
        /// named ИдФайл rather than as an attribute like ВерсПрог and ВерсФорм.
        /// </summary>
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

        /// <summary>
        /// Read and written as an attribute of the Файл root element, named after the property
        /// because no name is given.
        /// </summary>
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
        /// Like ВерсПрог, it becomes an attribute of the Файл root element under the property's own
        /// name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсФорм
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
}
