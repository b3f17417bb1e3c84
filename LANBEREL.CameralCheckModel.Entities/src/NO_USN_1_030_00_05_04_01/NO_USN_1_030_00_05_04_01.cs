/*
 * Maps the simplified-tax return of format 5.04 onto XmlSerializer classes rooted at the Файл
 * element and adds section views for the checks. Create deserializes a stream and then rewinds it.
 * After that, Раздел2_1 and Раздел2_2 wrap the РасчНал1 and РасчНал2 elements in a new view object
 * on every read, or give null when the element is absent. The views expose lines as text taken
 * from the СумЗаНалПер totals, with "0" for missing ones, and the integer Строка properties pass
 * that text to Число. The validator requires УСН and at least one of the two calculation elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_USN_1_030_00_05_04_01
{
    /// <summary>
    /// Налоговая декларация по налогу, уплачиваемому в связи с применением упрощенной системы
    /// налогообложения (КНД 1152017), формат 5.04
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("УСН")]
    public partial class NO_USN_1_030_00_05_04_01 : AbstractDeclarationProxy<NO_USN_1_030_00_05_04_01>
    {
        /// <summary>
        /// The Документ element, where every section view and the validator start. It is null when
        /// the root has no Документ child.
        /// </summary>
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

        /// <summary>
        /// Раздел 2.1 (объект "доходы"); null, если раздела нет
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Раздел2_1")]
        public Раздел2_1 Раздел2_1 { get { return Документ.With(d => d.УСН).With(n => n.РасчНал1).IsNull() ? null : new Раздел2_1(Документ.УСН.РасчНал1); } }

        /// <summary>
        /// Раздел 2.2 (объект "доходы минус расходы"); null, если раздела нет
        /// </summary>
        [XmlIgnore]
        [InCameralCheckName("Раздел2_2")]
        public Раздел2_2 Раздел2_2 { get { return Документ.With(d => d.УСН).With(n => n.РасчНал2).IsNull() ? null : new Раздел2_2(Документ.УСН.РасчНал2); } }

        /// <summary>
        /// Deserializes the whole return from the stream's current position, then rewinds the
        /// stream to 0 so the caller can read the same content again. The stream must therefore be
        /// seekable. If Deserialize throws on malformed XML, the rewind is skipped.
        /// </summary>
        public static NO_USN_1_030_00_05_04_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_USN_1_030_00_05_04_01));
            var result = (NO_USN_1_030_00_05_04_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        [XmlIgnore]
        public Int32 Строка133Раздел21 { get { return DeclarationValidator<NO_USN_1_030_00_05_04_01>.Число(Раздел2_1.Стр133); } }

        [XmlIgnore]
        public Int32 Строка143Раздел21 { get { return DeclarationValidator<NO_USN_1_030_00_05_04_01>.Число(Раздел2_1.Стр143); } }

        [XmlIgnore]
        public Int32 Строка273Раздел22 { get { return DeclarationValidator<NO_USN_1_030_00_05_04_01>.Число(Раздел2_2.Стр273); } }

        [XmlIgnore]
        public Int32 Строка280Раздел22 { get { return DeclarationValidator<NO_USN_1_030_00_05_04_01>.Число(Раздел2_2.Стр280); } }
    }

    /// <summary>
    /// Проверка декларации УСН: должен быть заполнен хотя бы один из разделов 2.1 и 2.2
    /// </summary>
    public class NO_USN_1_030_00_05_04_01_Validator : DeclarationValidator<NO_USN_1_030_00_05_04_01>
    {
        /// <summary>
        /// Adds at most one message. The else-if keeps the section check from running when УСН
        /// itself is missing, because both section properties look below УСН and the second message
        /// would only restate the first.
        /// </summary>
        protected override void Проверить(NO_USN_1_030_00_05_04_01 declaration, List<string> ошибки)
        {
            if (declaration.Документ.With(d => d.УСН).IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.УСН");
            else if (declaration.Раздел2_1.IsNull() && declaration.Раздел2_2.IsNull())
                ошибки.Add("Не заполнен ни один из элементов Файл.Документ.УСН.РасчНал1, Файл.Документ.УСН.РасчНал2");
        }
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        [XmlElement("УСН")]
        public ФайлДокументУСН УСН { get; set; }

        [XmlAttribute("КНД")]
        public string КНД { get; set; }

        [XmlAttribute("ДатаДок")]
        public string ДатаДок { get; set; }

        [XmlAttribute("Период")]
        public string Период { get; set; }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументУСН
    {
        /// <summary>
        /// Both children are optional. Which of them is present decides whether Раздел2_1,
        /// Раздел2_2 or both return a view.
        /// </summary>
        [XmlElement("РасчНал1")]
        public ФайлДокументУСНРасчНал1 РасчНал1 { get; set; }

        [XmlElement("РасчНал2")]
        public ФайлДокументУСНРасчНал2 РасчНал2 { get; set; }
    }

    /// <summary>
    /// Показатель за отчетные периоды и налоговый период (строки ...0 - ...3 раздела)
    /// </summary>
    [Serializable]
    public partial class ФайлДокументУСНПоказатель
    {
        /// <summary>
        /// Each sum is kept as text. The section views read only СумЗаНалПер, as their line ...3,
        /// so the other period sums pass through here unread.
        /// </summary>
        [XmlAttribute("СумЗаКв")]
        public string СумЗаКв { get; set; }

        [XmlAttribute("СумЗаПг")]
        public string СумЗаПг { get; set; }

        [XmlAttribute("СумЗа9м")]
        public string СумЗа9м { get; set; }

        [XmlAttribute("СумЗаНалПер")]
        public string СумЗаНалПер { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументУСНРасчНал1
    {
        [XmlElement("Доход")]
        public ФайлДокументУСНПоказатель Доход { get; set; }

        [XmlElement("Исчисл")]
        public ФайлДокументУСНПоказатель Исчисл { get; set; }

        [XmlElement("УменНал")]
        public ФайлДокументУСНПоказатель УменНал { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументУСНРасчНал2
    {
        [XmlElement("Доход")]
        public ФайлДокументУСНПоказатель Доход { get; set; }

        [XmlElement("Расход")]
        public ФайлДокументУСНПоказатель Расход { get; set; }

        [XmlElement("Исчисл")]
        public ФайлДокументУСНПоказатель Исчисл { get; set; }

        [XmlElement("ИсчислМин")]
        public ФайлДокументУСНРасчНал2ИсчислМин ИсчислМин { get; set; }

        /// <summary>
        /// Сумма убытка прошлых лет, уменьшающая налоговую базу (строка 230)
        /// </summary>
        [XmlAttribute("УбытПред")]
        public string УбытПред { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументУСНРасчНал2ИсчислМин
    {
        [XmlAttribute("СумНалМин")]
        public string СумНалМин { get; set; }
    }

    public partial class Раздел2_1
    {
        /// <summary>
        /// Source element, set once by the constructor. The declaration's section properties create
        /// the view only after finding this element, so the line getters dereference it directly.
        /// </summary>
        ФайлДокументУСНРасчНал1 _dataSource;
        public Раздел2_1(ФайлДокументУСНРасчНал1 dataSource)
        {
            _dataSource = dataSource;
        }
        /// <summary>
        /// When no income total is found the line reads "0", so a section without one still yields
        /// text that can be parsed.
        /// </summary>
        [InCameralCheckName("Стр113")]
        public string Стр113 { get { return _dataSource.Доход.With(x => x.СумЗаНалПер) ?? "0"; } }
        [InCameralCheckName("Стр133")]
        public string Стр133 { get { return _dataSource.Исчисл.With(x => x.СумЗаНалПер) ?? "0"; } }
        [InCameralCheckName("Стр143")]
        public string Стр143 { get { return _dataSource.УменНал.With(x => x.СумЗаНалПер) ?? "0"; } }
    }

    public partial class Раздел2_2
    {
        ФайлДокументУСНРасчНал2 _dataSource;
        public Раздел2_2(ФайлДокументУСНРасчНал2 dataSource)
        {
            _dataSource = dataSource;
        }
        [InCameralCheckName("Стр213")]
        public string Стр213 { get { return _dataSource.Доход.With(x => x.СумЗаНалПер) ?? "0"; } }
        [InCameralCheckName("Стр223")]
        public string Стр223 { get { return _dataSource.Расход.With(x => x.СумЗаНалПер) ?? "0"; } }
        /// <summary>
        /// Стр230 reads the УбытПред attribute of РасчНал2 itself, not a Показатель element.
        /// </summary>
        [InCameralCheckName("Стр230")]
        public string Стр230 { get { return _dataSource.УбытПред ?? "0"; } }
        [InCameralCheckName("Стр273")]
        public string Стр273 { get { return _dataSource.Исчисл.With(x => x.СумЗаНалПер) ?? "0"; } }
        [InCameralCheckName("Стр280")]
        public string Стр280 { get { return _dataSource.ИсчислМин.With(x => x.СумНалМин) ?? "0"; } }
    }
}
