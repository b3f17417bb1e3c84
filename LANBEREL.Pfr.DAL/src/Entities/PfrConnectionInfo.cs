/*
 * Entity that adds a company identifier to the fields inherited from BaseEntity.
 */
using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
	public class PfrConnectionInfo : BaseEntity
	{
		public Guid CompanyIdentifier { get; set; }
	}
}
