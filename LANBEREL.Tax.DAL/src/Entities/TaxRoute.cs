/*
 * Tax route entity holding KPP, tax code, dependent code, comment and flags, together with a
 * lazily filled procuration stream and a template collection loaded on first access. Templates are
 * fetched from a delegate only once and then cached, and AddTemplate and RemoveTempalte edit that
 * cached collection. ToString combines the tax code, KPP and comment into a display label.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Entities {
	/// <summary>
	/// Страница "Налоговый орган"
	/// /TaxReportingRoot/ReportingRedirectList/ReportingRedirect
	/// </summary>
	public abstract class AbstractTaxRouteEntity : BaseEntity, ITaxRoute
	{
        protected string _kppString;
        protected string _taxCodeString;
        protected string _dependentTaxCodeString;
        private string _commentString;
        private bool _isMain;
        private bool _isNotActive;

        private readonly Func<ICollection<ITaxReportTemplate>> _getTemplatesFunc;
        private ICollection<ITaxReportTemplate> _templates;
        protected readonly IContentProxy _contentProxy;

        public AbstractTaxRouteEntity(Func<ICollection<ITaxReportTemplate>> getTemplatesFunc, Action<Stream> fillContentAction)
        {
            // The template delegate is required; a null one fails at construction rather than on
            // first access to Templates.
            _getTemplatesFunc = getTemplatesFunc ?? throw new ArgumentNullException(nameof(getTemplatesFunc));
            _contentProxy = new ContentProxy(fillContentAction);
        }
        public string KppString { get => _kppString; set => _kppString = value; }
		/// <summary>
		/// /TaxReportingRoot/ReportingRedirectList/ReportingRedirect/@Inspection
		/// </summary>
		public string TaxCode { get => _taxCodeString; set => _taxCodeString = value; }
        public string DependentTaxCode { get => _dependentTaxCodeString; set => _dependentTaxCodeString = value; }
        public string Comment { get => _commentString; set => _commentString = value; }
		public bool IsMain { get => _isMain; set => _isMain = value; }
        public bool IsNotActive { get => _isNotActive; set => _isNotActive = value; }
        /// <summary>
        /// Последний номер обмена о информации о получении среза по этому роуту
        /// </summary>
        public long LastSyncExchangeNumber { get; set; }

        public Stream ProcurationContent => _contentProxy.Stream;
        /// <summary>
        /// Follows the proxy's IsContentLoaded flag; TaxRouteEntity overrides this to always report
        /// true.
        /// </summary>
        public virtual bool IsProcurationContentChanged => _contentProxy.IsContentLoaded;
        /// <summary>
        /// Calls the delegate on first access and caches the result. If the delegate returns null,
        /// nothing is cached, so every access calls it again.
        /// </summary>
        public IEnumerable<ITaxReportTemplate> Templates { get { if (_templates is null) _templates = _getTemplatesFunc(); return _templates; } }
        /// <summary>
        /// Relies on Templates holding an ICollection, as the delegate's return type requires; the
        /// new template has a no-op fill action.
        /// </summary>
        public ITaxReportTemplate AddTemplate()
        {
            ITaxReportTemplate template = new TaxReportTemplateEntity(a => { });
            ((ICollection<ITaxReportTemplate>)Templates).Add(template);
            return template;
        }

	    public void RemoveTempalte(ITaxReportTemplate template)
	    {
	        ((ICollection<ITaxReportTemplate>)Templates).Remove(template);
	    }

	    /// <summary>
	    /// True once Templates has cached a non-null collection.
	    /// </summary>
	    public bool IsTemplatesLoaded => _templates != null;

	    public override string ToString()
	    {
	        // Omits empty parts and trims the result. For example, TaxCode A, KppString K and
	        // Comment C give "A (K) - C"; A and K alone give "A (K)"; A and C alone give "A - C";
	        // and a null TaxCode with no KPP or comment gives "".
	        return (((KppString.IsNullEmpty() ? Comment.IsNullEmpty() ? (TaxCode ?? string.Empty) : $"{TaxCode} - {Comment}" : (Comment.IsNullEmpty() ? $"{TaxCode} ({KppString})" : $"{TaxCode} ({KppString}) - {Comment}")))).Trim();
	    }
    }

	/// <summary>
	/// Route whose procuration content and templates come from caller delegates. Its constructor
	/// takes the two delegates in the reverse order of the base constructor.
	/// </summary>
	public class ProxyTaxRouteEntity : AbstractTaxRouteEntity
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public ProxyTaxRouteEntity(Action<Stream> fillProcurationContentAction, Func<ICollection<ITaxReportTemplate>> getTemplatesFunc) : base(getTemplatesFunc, fillProcurationContentAction)
        {
        }
    }
}
