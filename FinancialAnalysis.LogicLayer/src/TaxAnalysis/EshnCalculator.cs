/*
 * Totals Строка050Раздел2 across a batch of declarations of one version, "5.03". Each document's
 * Content is parsed into the typed model and validated before it is counted. Invalid documents add
 * one message each to the caller's list and are skipped. An empty batch or an unmatched version
 * returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_03_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class EshnCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // The version check looks only at the first document, so mixed batches are parsed
                // with that version's model.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "5.03":
                        var eshns = new List<NO_ESHN_1_018_00_05_03_01>();
                        foreach (var document in documents)
                        {
                            var eshn = NO_ESHN_1_018_00_05_03_01.Create(document.Content);
                            var validationErrors = new NO_ESHN_1_018_00_05_03_01_Validator().Validate(eshn);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                // If errors is null, this throws NullReferenceException at the
                                // first invalid document.
                                errors.Add(string.Format("В декларации ЕСХН обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            eshns.Add(eshn);
                        }
                        // Example: three documents, one invalid, with values 100 and 250 in the
                        // other two, return 350 and leave one message.
                        return eshns.Sum(r => r.Строка050Раздел2);
                }
            }
            return null;
        }
    }
}
