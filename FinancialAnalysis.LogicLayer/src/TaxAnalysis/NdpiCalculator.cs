/*
 * Adds up Строка030 across validated declarations of version "5.04" and returns the total. Any
 * document that fails validation produces one error message and contributes nothing. When there
 * are no documents, or the first has another version, the method returns null without touching the
 * error list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class NdpiCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // Only the first document's version is examined; later documents are assumed to
                // share it.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.04":
                        var ndpis = new List<NO_NDPI_1_010_00_05_04_02>();
                        foreach (var document in documents)
                        {
                            var ndpi = NO_NDPI_1_010_00_05_04_02.Create(document.Content);
                            // The validator's string result is empty or null when the document is
                            // acceptable.
                            var validationErrors = new NO_NDPI_1_010_00_05_04_02_Validator().Validate(ndpi);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                errors.Add(string.Format("В декларации НДПИ обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            ndpis.Add(ndpi);
                        }
                        // Example: valid documents with Строка030 of 40 and 60 give 100; if none
                        // are valid, the result is 0.
                        return ndpis.Sum(r => r.Строка030);
                }
            }
            return null;
        }
    }
}
