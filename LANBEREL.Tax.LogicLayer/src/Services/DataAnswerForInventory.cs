/*
 * Holds the rows of each demand section for the answer. AnswerForInventoryService fills it from
 * the demand XML and keeps the whole object in the answer document's attach properties, so on
 * reopening it is read back as is rather than parsed again.
 */
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Данные ответа на требование по разделам; раздел, которого нет в требовании, - null.
    /// </summary>
    public class DataAnswerForInventory : IDataAnswerForInventory
    {
        public IEnumerable<SectionData> Section8 { get; set; }
        public IEnumerable<SectionData> Section8_1 { get; set; }
        public IEnumerable<SectionData> Section9 { get; set; }
        public IEnumerable<SectionData> Section9_1 { get; set; }
        public IEnumerable<SectionData> Section10 { get; set; }
        public IEnumerable<SectionData> Section11 { get; set; }
        public IEnumerable<SectionSFact> Section12 { get; set; }
        public IEnumerable<SectionSFact> SalesBook { get; set; }
        public IEnumerable<KontrolRatios> KontrolRatiosData { get; set; }
    }
}
