/*
 * Lightweight route record with tax code, KPP and an inactive flag.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities 
{
	public class TaxRouteInfo : BaseEntity
	{
		public string TaxCode { get; set; }
		public string Kpp { get; set; }
		public bool IsNotActive { get; set; }
	}
}
