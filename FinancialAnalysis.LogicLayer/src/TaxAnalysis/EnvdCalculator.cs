/*
 * Sums the Строки020Раздел1 figure over a batch of declaration documents after each one is parsed
 * and validated. The result is null when the batch is empty or its version string is not handled.
 * Documents that fail validation are reported into the caller's error list and left out of the
 * total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_ENVD_1_029_00_05_05_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class EnvdCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // Only the first document's Version chooses the parser, and every document is then
                // parsed as that type. XmlConvert formats the value without regard to the current
                // culture, so the text matches the case label.
                var version =  XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.05":
                        var envds = new List<NO_ENVD_1_029_00_05_05_01>();
                        foreach (var document in documents)
                        {
                            var envd = NO_ENVD_1_029_00_05_05_01.Create(document.Content);
                            var validationErrors = new NO_ENVD_1_029_00_05_05_01_Validator().Validate(envd);
                            // The validator returns text, and null or empty text means the
                            // document passed.
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                errors.Add(string.Format("В декларации ЕНВД обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            envds.Add(envd);
                        }
                        // If all documents fail, the list is empty and LINQ's Sum gives 0 rather
                        // than null.
                        return envds.Sum(r => r.Строки020Раздел1);
                }
            }
            return null;
        }
    }
}
