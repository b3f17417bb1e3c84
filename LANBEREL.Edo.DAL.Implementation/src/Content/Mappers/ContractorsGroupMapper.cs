using System;
using System.Data.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// маппер группы контрагентов
	/// </summary>
	internal class ContractorsGroupMapper : LinqToSqlMapper<IContractorGroup, Edo_Contractors_Group, EdoDataContext>
	{
		/// <summary>
		/// <see cref="LinqToSqlMapper{TBEntity,TSEntity,TContext}"/>
		/// </summary>
		/// <param name="context"> DataContext</param>
		public ContractorsGroupMapper(EdoDataContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Сопоставить поля из объекта из бизнес-слоя с уже имеющимся в хранилище объектом для последующего сохранения
		/// </summary>
		/// <param name="bEntity">объект бизнес-слоя</param>
		/// <param name="sEntity">объект хранилища</param>
		public override void MapBusinesToStorage(IContractorGroup bEntity, Edo_Contractors_Group sEntity)
		{
			// ReSharper disable once FormatStringProblem
			sEntity.Identifier = bEntity.Identifier.ToString();

			// ReSharper restore FormatStringProblem
			sEntity.GroupName = bEntity.GroupName;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в уже имеющийся объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		public override void MapStorageToBusines(Edo_Contractors_Group sEntity, IContractorGroup bEntity)
		{
			// Throws FormatException if the stored identifier is not a valid Guid string.
			bEntity.Identifier = new Guid(sEntity.Identifier);
			// The group name is copied as is; null stays null.
			bEntity.GroupName = sEntity.GroupName;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в новый объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <returns>
		/// объект бизнес-слоя
		/// </returns>
		public override IContractorGroup MapStorageToBusines(Edo_Contractors_Group sEntity)
		{
			// Builds a fresh entity and delegates to the overload above so both paths map the same
			// fields.
			var result = new ContractorGroupEntity();
			MapStorageToBusines(sEntity, result);
			return result;
		}
	}
}
