/*
 * Returns, for a batch of version "5.06" declarations, the sum of eleven fields per valid
 * document. Four of these fields come from Раздел11, six from Раздел12 and one from Раздел13. Each
 * document is parsed and validated first. Failures add a message to the ref error list and are not
 * counted. Null comes back for an empty batch or when the first document has another version.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class PribCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // Version matching uses only the first document; all others are parsed with the
                // "5.06" model.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.06":
                        var pribs = new List<NO_PRIB_1_002_00_05_06_04>();
                        foreach (var document in documents)
                        {
                            var prib = NO_PRIB_1_002_00_05_06_04.Create(document.Content);
                            var validationErrors = new NO_PRIB_1_002_00_05_06_04_Validator().Validate(prib);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                // Rejected documents are reported and skipped, so the loop always
                                // continues through the whole batch.
                                errors.Add(string.Format("В декларации по прибыли обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            pribs.Add(prib);
                        }
                        // Each accepted document contributes the plain sum of these eleven fields,
                        // and the per-document sums are then totalled. Example: if the fields of
                        // one document add to 700 and another's to 300, the result is 1000. If
                        // nothing is accepted, the result is 0.
                        return pribs.Sum(r => r.Строка040Раздел11 + r.Строка050Раздел11 +
                                              r.Строка070Раздел11 + r.Строка080Раздел11 +
                                              r.Строка040Раздел13 + r.Строка120Раздел12 +
                                              r.Строка130Раздел12 + r.Строка140Раздел12 +
                                              r.Строка220Раздел12 + r.Строка230Раздел12 +
                                              r.Строка240Раздел12);
                }
            }
            return null;
        }
    }
}
