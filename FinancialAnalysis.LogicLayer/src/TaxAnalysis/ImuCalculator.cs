/*
 * Computes a total for one of two declaration models, choosing between them by the first
 * document's Knd code. Calculate routes the batch to CalcImur or CalcImud. Each of these checks
 * the first document's version, parses and validates every document with the matching model, and
 * sums one field from the valid ones. Invalid documents add a message to the shared error list and
 * are skipped. An empty batch, an unknown Knd or an unhandled version yields null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01;
using LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    internal class ImuCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            if (documents.Any())
            {
                // Only the first document's Knd is read, so every document in the batch is handled
                // by the branch that code selects. Knd "1152028" goes to CalcImur, "1152026" goes
                // to CalcImud, and any other value falls through to null.
                switch (documents.First().Knd)
                {
                    case "1152028":
                        return CalcImur(documents, ref errors);
                    case "1152026":
                        return CalcImud(documents, ref errors);
                }
            }
            return null;
        }

        /// <summary>
        /// This method assumes a non-empty batch; called directly with no documents, First throws
        /// InvalidOperationException. It is reached from Calculate when Knd is "1152026".
        /// </summary>
        protected int? CalcImud(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            // Version is taken from the first document only; anything other than "5.03" returns
            // null.
            var version = XmlConvert.ToString(documents.First().Version);
            switch (version)
            {
                case "5.03":
                    var imuds = new List<NO_IMUD_1_084_00_05_03_01>();
                    foreach (var document in documents)
                    {
                        var imud = NO_IMUD_1_084_00_05_03_01.Create(document.Content);
                        var validationErrors = new NO_IMUD_1_084_00_05_03_01_Validator().Validate(imud);
                        if (!string.IsNullOrEmpty(validationErrors))
                        {
                            errors.Add(string.Format("В декларации по налогу на имущество обнаружены ошибки: {0}", validationErrors));
                            continue;
                        }
                        imuds.Add(imud);
                    }
                    // Sums Строка030И040Раздел1 over the valid documents only; if none are valid
                    // the result is 0.
                    return imuds.Sum(r => r.Строка030И040Раздел1);
            }
            return null;
        }

        /// <summary>
        /// Same precondition as CalcImud: documents must hold at least one item, because First is
        /// called without a check.
        /// </summary>
        protected int? CalcImur(IEnumerable<IDocument> documents, ref List<string> errors)
        {
            var version = XmlConvert.ToString(documents.First().Version);
            switch (version)
            {
                case "5.03":
                    var imurs = new List<NO_IMUR_1_085_00_05_03_01>();
                    foreach (var document in documents)
                    {
                        var imur = NO_IMUR_1_085_00_05_03_01.Create(document.Content);
                        // A non-empty validator result marks the document invalid; its text is
                        // placed into the message below.
                        var validationErrors = new NO_IMUR_1_085_00_05_03_01_Validator().Validate(imur);
                        if (!string.IsNullOrEmpty(validationErrors))
                        {
                            errors.Add(string.Format("В декларации по авансовому платежу по налогу на имущество обнаружены ошибки: {0}",
                                validationErrors));
                            continue;
                        }
                        imurs.Add(imur);
                    }
                    // The total is Строка030Раздел1 across the accepted documents, and 0 when all
                    // were rejected.
                    return imurs.Sum(r => r.Строка030Раздел1);
            }
            return null;
        }
    }
}
