/*
 * Settable implementation of IReportInfo; DocumentEntity.SetReportInfo fills it through an object
 * initializer, while callers see only getters.
 */
using LANBEREL.Fsrar.DAL.Enums;
namespace LANBEREL.Fsrar.DAL.Entities
{
    class ReportInfoEntity : IReportInfo
    {
        #region Свойства

        public string FormName { get; set; }

        public int Year { get; set; }

        public PeriodType Period { get; set; }

        public string FormCode { get; set; }

        public string Version { get; set; }

        #endregion
    }
}
