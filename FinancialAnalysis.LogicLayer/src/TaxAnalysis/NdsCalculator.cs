/*
 * Validates a batch of version "5.04" documents and returns, over the valid ones, the sum of four
 * figures per document. Those figures are Строка030Раздел1, Строка040Раздел1, Строка050Раздел1 and
 * Строка060Раздел2. Rejected documents are recorded in the caller's error list. An empty batch or
 * an unmatched first-document version returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class NdsCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // The first document's version alone selects the parsing model for every document.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.04":
                        var nds3Kls = new List<NO_NDS_1_003_00_05_04_01>();
                        foreach (var document in documents)
                        {
                            var nds3Kl = NO_NDS_1_003_00_05_04_01.Create(document.Content);
                            var validationErrors = new NO_NDS_1_003_00_05_04_01_Validator().Validate(nds3Kl);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                // One message is appended per rejected document, and the loop
                                // moves on to the next one.
                                errors.Add(string.Format("В НДС обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            nds3Kls.Add(nds3Kl);
                        }
                        // The four fields are added per document, then totalled. Example:
                        // 10+20+30+40 in one document and 5+0+0+5 in another give 100+10=110.
                        return nds3Kls.Sum(r => r.Строка030Раздел1 + r.Строка040Раздел1 + r.Строка050Раздел1 + r.Строка060Раздел2);
                }
            }
            return null;
        }
    }
}
