/*
 * Document entity whose content stream is filled by the action handed to the base content entity;
 * it holds plain settable metadata and report info that is replaced only as a whole.
 */
using System;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;


namespace LANBEREL.CalviNia.DAL.Entities
{
    class DocumentEntity : BaseContentEntity, IDocument
    {
        protected IReportInfo _reportInfo;

        public DocumentEntity(Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
        }

        public DateTime CreationDate { get; set; }

        public string FileName { get; set; }

        public Guid ConnectionIdentifier { get; set; }

        public DocumentState State { get; set; }

        public string UserLogin { get; set; }

        public bool Viewed { get; set; }

        public IReportInfo ReportInfo
        {
            get { return _reportInfo; }
        }

        /// <summary>
        /// Builds a new ReportInfoEntity on each call, replacing any earlier one; ReportInfo stays
        /// null until the first call.
        /// </summary>
        public void SetReportInfo(string formName, int year, PeriodType period, string formCode, string version)
        {
            _reportInfo = new ReportInfoEntity()
            {
                 FormCode = formCode,
                 FormName = formName,
                 Period = period,
                 Version = version,
                 Year = year
            };
        }
    }
}
