/*
 * Adds up СредняяЧисленностьРаботников over every Документ entry of every valid declaration in the
 * batch. Only version "4.01" of the first document is handled. Other versions and empty batches
 * give null. Each document failing validation contributes a message to the caller's list and
 * nothing to the total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_SRCHIS_1_082_00_04_01_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class SrchisCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // The first document's version decides the model used to parse all of them.
                var version = XmlConvert.ToString(documents.First().Version);
                switch (version)
                {
                    case "4.01":
                        var srchises = new List<NO_SRCHIS_1_082_00_04_01_01>();
                        foreach (var document in documents)
                        {
                            var srchis = NO_SRCHIS_1_082_00_04_01_01.Create(document.Content);
                            var validationErrors = new NO_SRCHIS_1_082_00_04_01_01_Validator().Validate(srchis);
                            if (!string.IsNullOrEmpty(validationErrors))
                            {
                                // The message text embeds the validator's output for the failing
                                // document.
                                errors.Add(string.Format("В декларации «Сведения о среднесписочной численности работников» обнаружены ошибки: {0}", validationErrors));
                                continue;
                            }
                            srchises.Add(srchis);
                        }
                        // The sum is taken twice: inside each declaration over its Документ
                        // entries, then across declarations. Example: one declaration with entries
                        // 5 and 7 and another with 3 gives 12+3=15.
                        return srchises.Sum(r => r.Документ.Sum(документ => документ.СредняяЧисленностьРаботников));
                }
            }
            return null;
        }
    }
}
