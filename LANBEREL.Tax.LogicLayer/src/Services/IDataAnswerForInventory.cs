/*
 * Holds inventory answer data as settable sequences: SectionData for sections 8, 8_1, 9, 9_1, 10
 * and 11, SectionSFact for section 12 and the sales book, plus KontrolRatios.
 */
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IDataAnswerForInventory
    {
        IEnumerable<SectionData> Section8 { get; set; }
        IEnumerable<SectionData> Section8_1 { get; set; }
        IEnumerable<SectionData> Section9 { get; set; }
        IEnumerable<SectionData> Section9_1 { get; set; }
        IEnumerable<SectionData> Section10 { get; set; }
        IEnumerable<SectionData> Section11 { get; set; }
        IEnumerable<SectionSFact> Section12 { get; set; }
        IEnumerable<SectionSFact> SalesBook { get; set; }
        IEnumerable<KontrolRatios> KontrolRatiosData { get; set; }
    }
}
