using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
    /// <summary>
    /// Переносит в обмен год, код периода и номер корректировки из сведений о его документах.
    /// </summary>
    public sealed class UpdateDocumentExchange
    {
        public static readonly UpdateDocumentExchange Instance = new UpdateDocumentExchange();

        private UpdateDocumentExchange()
        {
        }

        /// <summary>
        /// Each document with a value overwrites the one set before it, so the last document given
        /// wins; a non-corrective document without a number gives correction number 0.
        /// </summary>
        public void Update(IDocumentExchange exchange, IEnumerable<IDocumentInfo> infos)
        {
            foreach (var info in infos)
            {
                int year;
                if (int.TryParse(info.Year, out year))
                {
                    exchange.Year = year;
                }
                if (!string.IsNullOrEmpty(info.PeriodCode))
                {
                    exchange.PeriodCode = info.PeriodCode;
                }
                int correctionNumber;
                if (int.TryParse(info.CorrectionNumber, out correctionNumber))
                {
                    exchange.CorrectionNumber = correctionNumber;
                }
                else if (!info.Correction)
                {
                    exchange.CorrectionNumber = 0;
                }
            }
        }
    }
}
