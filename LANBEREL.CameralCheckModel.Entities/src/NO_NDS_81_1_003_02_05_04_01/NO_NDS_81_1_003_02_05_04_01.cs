/*
 * Binds the XML root element Файл to Документ and three string attributes for XmlSerializer, and
 * adds two read-only views over the deserialized КнигаПокупДЛ element, each tagged with an
 * InCameralCheckName label. Both views read Документ on every access instead of caching, so they
 * follow any later reassignment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.CodeDom.Compiler;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_04_01
{
    [InCameralCheckName("НДС_Раздел8_Приложение1")]
    [Serializable, XmlRoot("Файл")]
    public class NO_NDS_81_1_003_02_05_04_01 : AbstractDeclarationProxy<NO_NDS_81_1_003_02_05_04_01>
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }
        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }
        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }
        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; }

        #region Специфические свойства
        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Лист1")]
        public Лист1 Лист1
        {
            get
            {
                // Документ must already be set, or this line throws; a missing КнигаПокупДЛ yields
                // null instead of a Лист1.
                var книга = this.Документ.КнигаПокупДЛ;

                if (книга.IsNull())
                {
                    return null;
                }

                return new Лист1(книга);
            }
        }

        [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Листы2")]
        public IEnumerable<Лист2> Листы2
        {
            get
            {
                // Lazy iterator: if With gives null, the ?? fallback makes the sequence empty
                // rather than null; otherwise it yields one new Лист2 per КнПокДЛСтр row.
                foreach (var item in this.Документ.КнигаПокупДЛ.With(k => k.КнПокДЛСтр) ?? new List<ФайлДокументКнигаПокупДЛКнПокДЛСтр>())
                {
                    yield return new Лист2(item);
                }
            }
        }
        #endregion
    }
}
