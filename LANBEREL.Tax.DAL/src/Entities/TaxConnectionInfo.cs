/*
 * Data object pairing a company identifier with an array of its tax route infos.
 */
using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities
{
	public class TaxConnectionInfo : BaseEntity
	{
		public Guid CompanyIdentifier { get; set; }

		public TaxRouteInfo[] Routes { get; set; }
	}
}
