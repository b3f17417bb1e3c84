/*
 * Validates a batch of declarations and returns the sum of their Строка030 values. Parsing uses
 * the model for version "5.02" only. Any other version of the first document, or an empty batch,
 * gives null. Each document that fails validation is reported through the ref error list and
 * excluded from the sum.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_IGBISND_1_021_00_05_02_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class IgrCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // The switch has no default, so an unmatched version falls through to the final
                // null return.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.02":
                        var igrs = new List<NO_IGBISND_1_021_00_05_02_01>();
                        foreach (var document in documents)
                        {
                            var igr = NO_IGBISND_1_021_00_05_02_01.Create(document.Content);
                            // A new validator instance is created for every document; its result
                            // string decides whether the document is counted.
                            var validationErrors = new NO_IGBISND_1_021_00_05_02_01_Validator().Validate(igr);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                errors.Add(string.Format("В декларации по игорному бизнесу обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            igrs.Add(igr);
                        }
                        // When every document is rejected, this returns 0, which callers can tell
                        // apart from null meaning nothing was computed.
                        return igrs.Sum(r => r.Строка030);
                }
            }
            return null;
        }
    }
}
