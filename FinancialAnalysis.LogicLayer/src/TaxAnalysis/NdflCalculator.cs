/*
 * Parses each document as a version "5.09" declaration, validates it, and adds up Строка070Раздел2
 * over those that pass. The first document's version decides whether any parsing happens at all.
 * An empty input or another version returns null. Validation failures become messages in the
 * caller's list instead of stopping the loop.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class NdflCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // The version is formatted through XmlConvert and then compared as a string, e.g.
                // "5.09".
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.09":
                        var ndfls = new List<NO_NDFL3_1_033_00_05_09_01>();
                        foreach (var document in documents)
                        {
                            var ndfl = NO_NDFL3_1_033_00_05_09_01.Create(document.Content);
                            var validationErrors = new NO_NDFL3_1_033_00_05_09_01_Validator().Validate(ndfl);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                // The message joins fixed leading text with the validator's
                                // output, one entry per failing document.
                                errors.Add(string.Format("В декларации 3-НДФЛ обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            ndfls.Add(ndfl);
                        }
                        // An all-invalid batch gives 0 here, not null.
                        return ndfls.Sum(r => r.Строка070Раздел2);
                }
            }
            return null;
        }
    }
}
