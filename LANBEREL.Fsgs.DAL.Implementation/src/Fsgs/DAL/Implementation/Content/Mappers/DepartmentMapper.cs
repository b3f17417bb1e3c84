using System;
using System.Linq;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Маппер между хранилищем и бизнес-сущностью для Department
	/// </summary>
	internal class DepartmentMapper : LinqToSqlMapper<IDepartment, Department, FsgsDataContext>
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="context">Контекст.</param>
		public DepartmentMapper(FsgsDataContext context) : base(context)
		{
		}

		/// <summary>
		/// Выполняет отображение бизнес сущности на сущность хранилища
		/// </summary>
		/// <param name="bEntity">Объект бизнес-модели</param>
		/// <param name="sEntity">Объект хранилища</param>
		public override void MapBusinesToStorage(IDepartment bEntity, Department sEntity)
		{
			sEntity.Email = bEntity.Email;
			// The Guid is stored as text and parsed back with new Guid on read, so the column must
			// always hold a valid Guid string.
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.Name = bEntity.Name;
			// PackageVersion is narrowed to a byte and cast back to the enum on read, so its
			// values must fit 0 to 255.
			sEntity.PackageVersion = (byte)bEntity.PackageVersion;
			sEntity.RegNumber = bEntity.RegNumber;
			sEntity.TimeZone = bEntity.TimeZone;
			sEntity.Flags = bEntity.WorkMode;

			// Certificate rows are touched only when the entity reports a change.
			if ( bEntity.IsCertificatesChanged )
			{
				MapCertificatesBusinesToStorage( bEntity, sEntity );
			}
		}

		/// <summary>
		/// Выполняет отображение сущности хранилища на бизнес сущность
		/// </summary>
		/// <param name="sEntity">Объект хранилища</param>
		/// <param name="bEntity">Объект бизнес-модели</param>
		public override void MapStorageToBusines(Department sEntity, IDepartment bEntity)
		{
			bEntity.Email = sEntity.Email;
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.Name = sEntity.Name;
			bEntity.PackageVersion = (PackageVersion)sEntity.PackageVersion;
			bEntity.RegNumber = sEntity.RegNumber;
			bEntity.TimeZone = sEntity.TimeZone;
			bEntity.WorkMode = sEntity.Flags;

		}

		/// <summary>
		///  Выполняет отображение сущности хранилища на бизнес сущность
		/// </summary>
		/// <param name="sEntity">Объект хранилища</param>
		/// <returns>Бизнес сущность</returns>
		public override IDepartment MapStorageToBusines(Department sEntity)
		{
			// The proxy receives only the thumbprints of the stored certificate rows.
			var department =
				new ProxyDepartmentEntity(
					sEntity.DepartmentCertificates.Select(
						c =>
						c.CertThumbprint).ToList());

			MapStorageToBusines( sEntity, department );

			return department;
		}

		/// <summary>
		/// Метод отображает сертификаты бизнес-сущности в сущность хранилища
		/// </summary>
		/// <param name="bEntity">организация</param>
		/// <param name="sEntity">сущность базы данных</param>
		private void MapCertificatesBusinesToStorage( IDepartment bEntity, Department sEntity )
		{
			// Rows whose thumbprint no longer appears among the entity's certificates are deleted
			// when the context is submitted.
			var forDelete = sEntity.DepartmentCertificates.
					Where( s => bEntity.Certificates.All( x => x.Certificate.Thumbprint != s.CertThumbprint ) ).ToList();
			DataContext.DepartmentCertificates.DeleteAllOnSubmit( forDelete );

			// Certificates whose thumbprint has no stored row yet; the comparison uses the rows as
			// loaded, since deletions are pending until submit.
			var forAdd =
				bEntity.Certificates.Where( s => sEntity.DepartmentCertificates.All( x => x.CertThumbprint != s.Certificate.Thumbprint ) ).ToList();
			foreach ( var departmentCertificate in forAdd )
			{
				var sDepartmentCertificate = new DataContext.DepartmentCertificate
				                             {
				                             	Department = sEntity,
				                             	CertThumbprint = departmentCertificate.Certificate.Thumbprint
				                             };
			}

			// Except compares certificate objects, not thumbprints. First throws if a remaining
			// certificate has no stored row with its thumbprint.
			var forUpdate = bEntity.Certificates.Except( forAdd ).ToList();
			foreach ( var departmentCertificate in forUpdate )
			{
				string certThumbprint = departmentCertificate.Certificate.Thumbprint;
				var sDepartmentCertificate =
						sEntity.DepartmentCertificates.First( s => s.CertThumbprint == certThumbprint );
				sDepartmentCertificate.CertThumbprint = departmentCertificate.Certificate.Thumbprint;
			}
		}
	}
}
