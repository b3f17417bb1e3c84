/*
 * Report template with KND, optional version and content filled lazily through a proxy.
 */
using System;
using System.IO;
using LANBEREL.Utility.Common;
namespace LANBEREL.Tax.DAL.Entities 
{
	public class TaxReportTemplateEntity : ITaxReportTemplate
	{
        protected readonly IContentProxy _contentProxy;

        public TaxReportTemplateEntity(Action<Stream> fillContentAction)
        {
            _contentProxy = new ContentProxy(fillContentAction);
        }

		public string Knd { get; set; }
		public decimal? Version { get; set; }

        public Stream Content
        {
            get { return _contentProxy.Stream; }
        }

        /// <summary>
        /// Reports whether the proxy has loaded the content yet.
        /// </summary>
        public bool IsContentLoaded => _contentProxy.IsContentLoaded;
    }
}
