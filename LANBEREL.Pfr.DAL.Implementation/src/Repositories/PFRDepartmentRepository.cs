/*
 * Supplies the PFR department hooks for the generic repository base. These cover a query filtered
 * by registration number and name, builders and new entities, lookup by identifier string, and a
 * check of whether a department takes part in any connection.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories {
	internal class PFRDepartmentRepository : BaseLTSqlQObjRepository<IPFRDepartment, PFRDepartment, IPFRDepartmentBuilder,
		PfrDataContext,
		PfrDepartmentQueryParam>, IPFRDepartmentRepository {
		public PFRDepartmentRepository(Func<PfrDataContext, IRepositoryMapper<IPFRDepartment, PFRDepartment>> mapperGenerator)
			: base(mapperGenerator){
		}
		public PFRDepartmentRepository(Func<PfrDataContext, IRepositoryMapper<IPFRDepartment, PFRDepartment>> mapperGenerator, PfrDataContext context)
			: base(mapperGenerator, context){
		}

		/// <summary>
		/// Deleting a department queues no extra row deletions.
		/// </summary>
		protected override void AdditionalActionsWhenDeleting(IPFRDepartment entity) {
		}

		protected override IPFRDepartmentBuilder GetBuilder(IPFRDepartment entity) {
			return new PFRDepartmentBuilder(entity);
		}

		protected override IPFRDepartment GetNewBusinessEntity() {
			return new PFRDepartmentEntity();
		}

		/// <summary>
		/// Проверяет, используется ли ПФР в связках с ДП.
		/// </summary>
		public bool UsedByCompanies(IPFRDepartment department) {
			var identifier = department.Identifier.ToString();
			var item = DataContext.PFRDepartments.FirstOrDefault(e => e.Identifier == identifier);
			if (item == null) {
				return false;
			}
			// The department counts as used when either of its two connection collections has an
			// entry, and a missing row counts as unused.
			if (item.Connections.Count == 0 && item.Connections1.Count == 0) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns null when no row carries the entity's identifier.
		/// </summary>
		protected override PFRDepartment Find(IPFRDepartment bEntity) {
			var identifier = bEntity.Identifier.ToString();
			return Table.FirstOrDefault(e => e.Identifier == identifier);
		}

		/// <summary>
		/// The registration number must match exactly, while the name is a trimmed,
		/// case-insensitive substring match, so " Ab " finds "xABy". No ordering or paging is
		/// applied.
		/// </summary>
		protected override IQueryable<PFRDepartment> ExecuteQuery(PfrDataContext context, PfrDepartmentQueryParam query) {
			var q = context.PFRDepartments.AsQueryable();
			if (string.IsNullOrEmpty(query.RegNumber) == false) {
				q = q.Where(d => d.RegistrationNumber == query.RegNumber);
			}
			if (string.IsNullOrEmpty(query.Name) == false) {
				q = q.Where(d => d.Name.Trim().ToLower().Contains(query.Name.Trim().ToLower()));
			}
			return q;
		}
	}
}
