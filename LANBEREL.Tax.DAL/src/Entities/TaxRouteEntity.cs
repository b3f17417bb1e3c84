using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using System.Collections.ObjectModel;

namespace LANBEREL.Tax.DAL.Entities {
	public class TaxRouteEntity : AbstractTaxRouteEntity
	{

        // ReSharper disable once EmptyConstructor
        /// <summary>
        /// Constructor
        /// </summary>
        public TaxRouteEntity(): base(() => new Collection<ITaxReportTemplate>(), a => {}) {}

        #region IEntity<Guid> Members
        /// <summary>
        /// has procuration content been changed
        /// </summary>
        public override bool IsProcurationContentChanged => true;
        #endregion
    }
}
