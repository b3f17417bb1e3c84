/*
 * Flattens a received INN record into read-only strings. It takes either separate name parts with
 * an optional birth date, or an existing record, and renders the birth date as day.month.year.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Services.Module.Enums;

namespace LANBEREL.Services.Module.Views.ReceivedINN.Adapters
{
	/// <summary>
	/// Адаптер для полученного ИНН
	/// </summary>
	public class ReceivedInnAdapter : IReceivedInnAdapter
	{
		public ReceivedInnAdapter(string Inn, string FirstName, string LastName, string Patronymic, DateTime? BirthDate)
		{
			this.Inn = Inn;
			this.FirstName = FirstName;
			this.LastName = LastName;
			this.Patronymic = Patronymic;
			// Without a birth date, DateBirth stays null; a date of 5 March 1990 becomes
			// "05.03.1990".
			if (BirthDate.HasValue)
			{
				DateBirth = string.Format("{0:d2}.{1:d2}.{2:d4}", BirthDate.Value.Day, BirthDate.Value.Month, BirthDate.Value.Year);
			}
		}

		/// <summary>
		/// Создание адаптера с существующей сущности 
		/// </summary>
		/// <param name="receivedINN">Рлдительская сущность </param>
		public ReceivedInnAdapter(IReceivedInn receivedINN)
		{
			Inn = receivedINN.Inn;
			FirstName = receivedINN.FIO.Имя;
			LastName = receivedINN.FIO.Фамилия;
			Patronymic = receivedINN.FIO.Отчество;
			// The record's birth date and FIO name parts are read directly, and the date uses the
			// same two-digit day and month, four-digit year pattern.
			DateBirth = string.Format("{0:d2}.{1:d2}.{2:d4}", receivedINN.BirthDate.Day, receivedINN.BirthDate.Month, receivedINN.BirthDate.Year);
		}

		public string Inn { get; protected set; }
		public string FirstName { get; protected set; }
		public string LastName { get; protected set; }
		public string Patronymic { get; protected set; }
		public string DateBirth { get; protected set; }
	}
}
