/*
 * Builds the answer data for a demand for explanations. It either returns what SaveAnswerData
 * stored earlier on the answer document or reads section rows from the demand XML. Each section
 * becomes a list of row numbers and invoice numbers. Null stands for a section that is absent from
 * the demand, and an empty list stands for a section that has no keyed rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Данные ответа на требование о пояснениях (ТРНДС): строки разделов требования, которые
    /// пользователь отмечает как подтверждаемые или уточняемые. Сохранённые данные хранятся
    /// в параметрах документа-ответа и при повторном открытии берутся оттуда.
    /// </summary>
    public class AnswerForInventoryService : IAnswerForInventoryService
    {
        public IDataAnswerForInventory GetAnswerData(IDocument demandDocument, IDocument sourceDocument)
        {
            object saved;
            // Stored data wins over a fresh parse, so rows the user already marked survive
            // reopening; a stored value of any other type is ignored and the demand is parsed
            // again.
            if (sourceDocument != null && sourceDocument.AsAttachProperties != null
                && sourceDocument.AsAttachProperties.TryGetValue(AttachmentParam.AnswerEntity, out saved)
                && saved is IDataAnswerForInventory)
            {
                return (IDataAnswerForInventory)saved;
            }

            // The content stream is rewound before and after loading, so other readers of the same
            // stream start at the beginning.
            demandDocument.Content.Position = 0;
            var demand = XDocument.Load(demandDocument.Content);
            demandDocument.Content.Position = 0;

            // Разделы требования лежат в Документ/ПрилТребНДС.
            var annex = demand.Descendants("ПрилТребНДС").FirstOrDefault();
            // One KontrolRatios with default values is made per СведКС row carrying НомерКС; a
            // missing section gives an empty list here rather than null.
            var ratios = (SectionRows(annex, "СведКС", "НомерКС") ?? Enumerable.Empty<XElement>()).Select(e => new KontrolRatios()).ToList();
            return new DataAnswerForInventory
            {
                Section8 = GetSection(annex, "СведРазд8"),
                Section8_1 = GetSection(annex, "СведРазд81"),
                Section9 = GetSection(annex, "СведРазд9"),
                Section9_1 = GetSection(annex, "СведРазд91"),
                Section10 = GetSection(annex, "СведРазд10"),
                Section11 = GetSection(annex, "СведРазд11"),
                Section12 = GetSFactSection(annex, "СведРазд12", "НомСчФ"),
                SalesBook = GetSFactSection(annex, "НетКнигаПрод", "НомСчФПрод"),
                KontrolRatiosData = ratios
            };
        }

        public void SaveAnswerData(IDataAnswerForInventory data, IDocument sourceDocument)
        {
            // The dictionary is created on first save; later saves overwrite the same key, so only
            // the last data is kept.
            if (sourceDocument.AsAttachProperties == null)
                sourceDocument.AsAttachProperties = new Dictionary<AttachmentParam, object>();
            sourceDocument.AsAttachProperties[AttachmentParam.AnswerEntity] = data;
        }

        /// <summary>
        /// Строки книг и журналов: порядковый номер и номер счёта-фактуры.
        /// </summary>
        private static IEnumerable<SectionData> GetSection(XElement annex, string sectionName)
        {
            var rows = SectionRows(annex, sectionName, "НомерПор");
            return rows == null ? null : rows.Select(e => new SectionData
            {
                Number = (string)e.Attribute("НомерПор"),
                NumberSFact = (string)e.Attribute("НомСчФПрод")
            }).ToList();
        }

        private static IEnumerable<SectionSFact> GetSFactSection(XElement annex, string sectionName, string numberAttribute)
        {
            var rows = SectionRows(annex, sectionName, numberAttribute);
            return rows == null ? null : rows.Select(e => new SectionSFact
            {
                NumberSFact = (string)e.Attribute(numberAttribute)
            }).ToList();
        }

        /// <summary>
        /// Элементы раздела с ключевым атрибутом; null, если раздела в требовании нет.
        /// </summary>
        private static IEnumerable<XElement> SectionRows(XElement annex, string sectionName, string keyAttribute)
        {
            var section = annex == null ? null : annex.Element(sectionName);
            if (section == null)
                return null;
            // Rows are searched at any depth under the section, and only elements that carry the
            // key attribute count; for example, a row without НомерПор is skipped.
            return section.Descendants().Where(e => e.Attribute(keyAttribute) != null).ToList();
        }
    }
}
