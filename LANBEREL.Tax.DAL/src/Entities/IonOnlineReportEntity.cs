/*
 * Online report tied to a connection. It carries name, year, format, type and a viewed flag, with
 * content held in a proxy whose fill action does nothing.
 */
using System;
using System.IO;
using LANBEREL.Utility.Common;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
namespace LANBEREL.Tax.DAL.Entities {
	public class IonOnlineReportEntity : BaseEntity, IIonOnlineReport
	{
        protected readonly IContentProxy _contentProxy;
        public IonOnlineReportEntity()
        {
            _contentProxy = new ContentProxy(a => { });
        }
        
		public IConnection Connection { get; set; }
		public DateTime CreationDate { get; set; }
		public string Name { get; set; }
		public int ReportYear { get; set; }
        public bool Viewed { get; set; }
        public IonOnlineReportFormat ReportFormat { get; set; }
        public IonOnlineServiceType ReportType { get; set; }

        public Stream Content
        {
            get { return _contentProxy.Stream; }
        }

        /// <summary>
        /// Rewinds and truncates the content stream in place; the stream must support seeking and
        /// SetLength.
        /// </summary>
        public void ClearConetnt()
        {
            Content.Position = 0;
            Content.SetLength(0);
        }
    }
}
