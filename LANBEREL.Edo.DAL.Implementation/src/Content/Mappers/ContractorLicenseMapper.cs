using System;
using System.Data.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Маппер лицензии контрагента
	/// </summary>
	internal class ContractorLicenseMapper : LinqToSqlMapper<IContractorLicense, Edo_Contractors_License, EdoDataContext>
	{
		/// <summary>
		/// <see cref="LinqToSqlMapper{TBEntity,TSEntity,TContext}"/>
		/// </summary>
		/// <param name="context"> DataContext</param>
		public ContractorLicenseMapper(EdoDataContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Сопоставить поля из объекта из бизнес-слоя с уже имеющимся в хранилище объектом для последующего сохранения
		/// </summary>
		/// <param name="bEntity">объект бизнес-слоя</param>
		/// <param name="sEntity">объект хранилища</param>
		public override void MapBusinesToStorage(IContractorLicense bEntity, Edo_Contractors_License sEntity)
		{
			// ReSharper disable once FormatStringProblem
			sEntity.Identifier = bEntity.Identifier.ToString();

			// ReSharper restore FormatStringProblem
			sEntity.ExpireDate = bEntity.ExpireDate;
			// Dates and text fields are copied unchanged, with no validation of order between
			// issue and expiry.
			sEntity.IssueDate = bEntity.IssueDate;
			sEntity.IssuingDepartment = bEntity.IssuingDepartment;
			sEntity.SerialNumber = bEntity.SerialNumber;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в уже имеющийся объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		public override void MapStorageToBusines(Edo_Contractors_License sEntity, IContractorLicense bEntity)
		{
			// Throws FormatException if the stored identifier is not a valid Guid string.
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.ExpireDate = sEntity.ExpireDate;
			bEntity.IssueDate = sEntity.IssueDate;
			bEntity.IssuingDepartment = sEntity.IssuingDepartment;
			bEntity.SerialNumber = sEntity.SerialNumber;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в новый объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <returns>
		/// объект бизнес-слоя
		/// </returns>
		public override IContractorLicense MapStorageToBusines(Edo_Contractors_License sEntity)
		{
			// Fresh entity filled by the overload above, so both read paths share one field list.
			IContractorLicense result = new ContractorLicenseEntity();
			MapStorageToBusines(sEntity, result);
			return result;
		}
	}
}
