/*
 * Plain tax record holding KND, year, period code, name and correction number.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities.Tax
{
    public class TaxEntity : BaseEntity, ITax
    {
        /// <inheritdoc />
        public string Knd { get; set; }

        /// <inheritdoc />
        public int Year { get; set; }

        /// <inheritdoc />
        public string Order693PeriodCode { get; set; }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public int CorrectionNumber { get; set; }
    }
}
