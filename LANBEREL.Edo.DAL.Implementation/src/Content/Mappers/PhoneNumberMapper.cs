using System;
using System.Data.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Маппер телефонного номера
	/// </summary>
	internal class PhoneNumberMapper : LinqToSqlMapper<IPhoneNumberWithNote, Edo_Contractors_PhoneNumber, EdoDataContext>
	{
		/// <summary>
		/// <see cref="LinqToSqlMapper{TBEntity,TSEntity,TContext}"/>
		/// </summary>
		/// <param name="context"> DataContext</param>
		public PhoneNumberMapper(EdoDataContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Сопоставить поля из объекта из бизнес-слоя с уже имеющимся в хранилище объектом для последующего сохранения
		/// </summary>
		/// <param name="bEntity">объект бизнес-слоя</param>
		/// <param name="sEntity">объект хранилища</param>
		public override void MapBusinesToStorage(IPhoneNumberWithNote bEntity, Edo_Contractors_PhoneNumber sEntity)
		{
			// ReSharper disable once FormatStringProblem
			sEntity.Identifier = bEntity.Identifier.ToString();

			// ReSharper restore FormatStringProblem
			sEntity.PhoneNumber = bEntity.PhoneNumber;
			// Only the identifier, number and note are mapped; the owning representative link is
			// set by the caller.
			sEntity.Note = bEntity.Note;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в уже имеющийся объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		public override void MapStorageToBusines(Edo_Contractors_PhoneNumber sEntity, IPhoneNumberWithNote bEntity)
		{
			// Throws FormatException if the stored identifier is not a valid Guid string.
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.PhoneNumber = sEntity.PhoneNumber;
			bEntity.Note = sEntity.Note;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в новый объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <returns>
		/// объект бизнес-слоя
		/// </returns>
		public override IPhoneNumberWithNote MapStorageToBusines(Edo_Contractors_PhoneNumber sEntity)
		{
			// Fresh entity filled by the overload above, so both read paths share one field list.
			IPhoneNumberWithNote result = new PhoneNumberWithNoteEntity();
			MapStorageToBusines(sEntity, result);
			return result;
		}
	}
}
