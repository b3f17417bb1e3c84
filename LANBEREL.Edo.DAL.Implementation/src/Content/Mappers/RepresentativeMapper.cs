using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Маппер представителя
	/// </summary>
	internal class RepresentativeMapper : LinqToSqlMapper<IRepresentative, Edo_Contractors_Representative, EdoDataContext>
	{
		private IRepositoryMapper<IPhoneNumberWithNote, Edo_Contractors_PhoneNumber> _phoneNumberMapper;

		/// <summary>
		/// <see cref="LinqToSqlMapper{TBEntity,TSEntity,TContext}"/>
		/// </summary>
		/// <param name="context"> DataContext</param>
		/// <param name="phoneNumberMapper"> mapper </param>
		public RepresentativeMapper(EdoDataContext context, IRepositoryMapper<IPhoneNumberWithNote, Edo_Contractors_PhoneNumber> phoneNumberMapper)
			: base(context)
		{
			_phoneNumberMapper = phoneNumberMapper;
		}

		/// <summary>
		/// Сопоставить поля из объекта из бизнес-слоя с уже имеющимся в хранилище объектом для последующего сохранения
		/// </summary>
		/// <param name="bEntity">объект бизнес-слоя</param>
		/// <param name="sEntity">объект хранилища</param>
		public override void MapBusinesToStorage(IRepresentative bEntity, Edo_Contractors_Representative sEntity)
		{
			// ReSharper disable once FormatStringProblem
			sEntity.Identifier = bEntity.Identifier.ToString();

			// ReSharper restore FormatStringProblem
			sEntity.Email = bEntity.Email;
			sEntity.FirstName = bEntity.FirstName;
			sEntity.LastName = bEntity.LastName;
			sEntity.Patronymic = bEntity.Patronymic;
			sEntity.Note = bEntity.Note;
			sEntity.Post = bEntity.Post;
			// A null list means "delete all numbers"; an empty list changes nothing, and numbers
			// missing from a non-null list are kept, not deleted.
			if (bEntity.PhoneNumbers != null)
			{
				if (sEntity.Edo_Contractors_PhoneNumbers == null)
				{
					sEntity.Edo_Contractors_PhoneNumbers = new EntitySet<Edo_Contractors_PhoneNumber>();
				}
				foreach (var phoneNumber in bEntity.PhoneNumbers)
				{
					// Looks the number up across the whole table by identifier, not only among
					// this representative's numbers, so an existing number owned elsewhere is
					// updated in place without being moved.
					var number = DataContext.Edo_Contractors_PhoneNumbers.FirstOrDefault(r => r.Identifier == phoneNumber.Identifier.ToString());
					if (number != null)
					{
						_phoneNumberMapper.MapBusinesToStorage(phoneNumber, number);
					}
					else
					{
						var boss = new Edo_Contractors_PhoneNumber();
						// Added to the set before mapping so the new row belongs to this
						// representative when inserted.
						sEntity.Edo_Contractors_PhoneNumbers.Add(boss);
						_phoneNumberMapper.MapBusinesToStorage(phoneNumber, boss);
					}
				}
			}
			else
			{
				// Queues deletion of every number currently linked before the link is cleared.
				DataContext.Edo_Contractors_PhoneNumbers.DeleteAllOnSubmit(sEntity.Edo_Contractors_PhoneNumbers);
				sEntity.Edo_Contractors_PhoneNumbers = null;
			}
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в уже имеющийся объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		public override void MapStorageToBusines(Edo_Contractors_Representative sEntity, IRepresentative bEntity)
		{
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.Email = sEntity.Email;
			bEntity.FirstName = sEntity.FirstName;
			bEntity.LastName = sEntity.LastName;
			bEntity.Patronymic = sEntity.Patronymic;
			bEntity.Note = sEntity.Note;
			bEntity.Post = sEntity.Post;

			// Always replaced with a new list, so the business side never sees null even when
			// storage has no numbers.
			bEntity.PhoneNumbers = new List<IPhoneNumberWithNote>();
			if (sEntity.Edo_Contractors_PhoneNumbers != null)
			{
				foreach (var phoneNumber in sEntity.Edo_Contractors_PhoneNumbers)
				{
					var phone = _phoneNumberMapper.MapStorageToBusines(phoneNumber);
					bEntity.PhoneNumbers.Add(phone);
				}
			}
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в новый объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <returns>
		/// объект бизнес-слоя
		/// </returns>
		public override IRepresentative MapStorageToBusines(Edo_Contractors_Representative sEntity)
		{
			var result = new RepresentativeEntity();
			MapStorageToBusines(sEntity, result);
			return result;
		}
	}
}
