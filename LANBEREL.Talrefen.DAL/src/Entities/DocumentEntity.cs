/*
 * Internal document entity whose content handling comes from BaseContentEntity through the
 * constructor's stream-filling callback; the other members are plain settable properties. Report
 * metadata is read-only from outside and can only be replaced as a whole by SetReportInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Entities
{
    class DocumentEntity : BaseContentEntity, IDocument
    {
        public DateTime CreationDate { get; set; }
        public string FileName { get; set; }
        public Guid ConnectionIdentifier { get; set; }
        public DocumentState State { get; set; }
        public bool Viewed { get; set; }
        public string UserLogin { get; set; }
        public IEnumerable<IAttachment> Attachments { get; set; }

        public DocumentEntity(Action<Stream> fillContentAction) : base(fillContentAction)
        {
        }

        /// <summary>
        /// Null until SetReportInfo is first called; each call builds a fresh ReportInfoEntity
        /// instead of updating the previous one.
        /// </summary>
        protected IReportInfo _reportInfo;
        public IReportInfo ReportInfo { get{ return _reportInfo; } }
        
        public void SetReportInfo(string formName, int year, PeriodType period, string formCode, string version)
        {
            _reportInfo = new ReportInfoEntity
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
