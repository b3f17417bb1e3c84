/*
 * Validates a batch of version "5.04" declarations and builds a total from their sections with a
 * per-declaration rule rather than a single field. Раздел2_1 adds a difference of two lines.
 * Раздел2_2 adds the larger of two figures, each of which counts only when its source block is
 * present. Invalid documents are reported into the caller's error list and skipped. An empty batch
 * or another first-document version returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_USN_1_030_00_05_04_01;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class UsnCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // The first document's version chooses the parsing model for the whole batch.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.04":
                        var usns = new List<NO_USN_1_030_00_05_04_01>();
                        foreach (var document in documents)
                        {
                            var usn = NO_USN_1_030_00_05_04_01.Create(document.Content);
                            var validationErrors = new NO_USN_1_030_00_05_04_01_Validator().Validate(usn);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                errors.Add(string.Format("В декларации УСН обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            usns.Add(usn);
                        }
                        // The total starts at 0, so a batch whose documents all fail validation
                        // returns 0, not null.
                        int sum = 0;
                        foreach (var r in usns)
                        {
                            // A declaration can contribute through Раздел2_1, Раздел2_2, both, or
                            // neither; the checks are independent.
                            if (r.Раздел2_1.IsNotNull())
                            {
                                // Example: Строка133Раздел21 of 500 and Строка143Раздел21 of 120
                                // add 380; a larger second line makes the addition negative.
                                sum += r.Строка133Раздел21 - r.Строка143Раздел21;
                            }
                            if (r.Раздел2_2.IsNotNull())
                            {
                                // Each candidate is 0 when its block is absent, so a missing block
                                // can never win the comparison against a positive figure.
                                var sum1 = r.Документ.УСН.РасчНал2.Исчисл.IsNotNull() ? r.Строка273Раздел22 : 0;
                                var sum2 = r.Документ.УСН.РасчНал2.ИсчислМин.IsNotNull() ? r.Строка280Раздел22 : 0;
                                // Only the larger candidate is added. Example: sum1 900 and sum2
                                // 300 add 900; when they are equal, sum2 is added, which is the
                                // same amount.
                                if (sum1 > sum2)
                                {
                                    sum += sum1;
                                }
                                else
                                {
                                    sum += sum2;
                                }
                            }
                        }
                        return sum;
                }
            }
            return null;
        }
    }
}
