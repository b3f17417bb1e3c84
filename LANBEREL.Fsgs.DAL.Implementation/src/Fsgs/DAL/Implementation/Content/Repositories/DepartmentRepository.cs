using System;
using System.Linq;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.Repositories
{
	internal class DepartmentRepository : BaseLTSqlQObjRepository<
																   IDepartment,
																   Department,
																   IDepartmentBuilder,
																   FsgsDataContext,
																   FsgsDepartmentQueryParam>, IDepartmentRepository
	{

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="mapperGenerator"></param>
		public DepartmentRepository(Func<FsgsDataContext, IRepositoryMapper<IDepartment, Department>> mapperGenerator) : base(mapperGenerator)
		{

		}

		/// <summary>
		/// Конструктор, задающий используемый контекст 
		/// </summary>
		/// <param name="mapperGenerator">делегат - генератор мапперов,принимающий в качестве входного параметра контекст</param>
		/// <param name="context"></param>
		public DepartmentRepository(Func<FsgsDataContext, IRepositoryMapper<IDepartment, Department>> mapperGenerator, FsgsDataContext context)
			: base(mapperGenerator, context)
		{

		}

		/// <summary>
		/// Действия, выполняемые при удалении 
		/// для каждой конкретной реализации репозитория
		/// </summary>
		/// <param name="entity">сущность</param>
		protected override void AdditionalActionsWhenDeleting(IDepartment entity)
		{
		}

		/// <summary>
		/// Getting builder.
		/// </summary>
		/// <param name="entity">Entity.</param>
		/// <returns>Builder.</returns>
		protected override IDepartmentBuilder GetBuilder(IDepartment entity)
		{
			return new DepartmentBuilder(entity);
		}

		/// <summary>
		/// Создать экземпляр бизнесс-модели
		/// </summary>
		/// <returns></returns>
		protected override IDepartment GetNewBusinessEntity()
		{
			return new DepartmentEntity();
		}

		/// <summary>
		/// Ищет сущнсть в БД.
		/// </summary>
		/// <param name="bEntity">Backing-entity.</param>
		/// <returns>Storage-entity.</returns>
		protected override Department Find(IDepartment bEntity)
		{
			// Identifiers are stored as Guid text, so the key must be formatted the same way
			// DepartmentMapper writes it.
			var key = bEntity.Identifier.ToString();
			return Table.FirstOrDefault(e => e.Identifier == key);
		}

		/// <summary>
		/// Выполняет запрос.
		/// </summary>
		/// <param name="context">Контекст.</param>
		/// <param name="query">Запрос.</param>
		/// <returns>Объекты типа Storage-entity.</returns>
		protected override IQueryable<Department> ExecuteQuery(FsgsDataContext context, FsgsDepartmentQueryParam query)
		{
			// Filters combine with AND; null or empty parameters are skipped, so an empty query
			// returns every department.
			var q = context.Departments.AsQueryable();

			if (!string.IsNullOrEmpty(query.RegNumber))
			{
				// Exact match, unlike the name filter below.
				q = q.Where(d => d.RegNumber == query.RegNumber);
			}

			if (!string.IsNullOrEmpty(query.Name))
			{
				// Case-insensitive substring match; only the search text is trimmed, so stored
				// names with padding still match by substring.
				q = q.Where(d => d.Name.ToLower().Contains(query.Name.ToLower().Trim()));
			}

			if (!string.IsNullOrEmpty(query.StartWithRegNumber))
			{
				// Prefix match; when combined with an exact RegNumber both must hold.
				q = q.Where(d => d.RegNumber.StartsWith(query.StartWithRegNumber));
			}

			return q;
		}
	}
}
