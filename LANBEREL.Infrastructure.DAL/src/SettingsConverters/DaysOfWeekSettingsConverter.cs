/*
 * Converts between a semicolon-separated string of day numbers, 1 for Monday through 7 for Sunday,
 * and a sequence of DayOfWeek values. Convert and ConvertBack are inverses for those seven tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Infrastructure.DAL.SettingsConverters
{
	public class DaysOfWeekSettingsConverter : ISettingsConverter<IEnumerable<DayOfWeek>>
	{
		public IEnumerable<DayOfWeek> Convert(string entity)
		{
			if (entity == null)
			{
				return Enumerable.Empty<DayOfWeek>();
			}
			
			// Tokens must match exactly. For example, "1;x;7" yields Monday and Sunday, while "x",
			// " 1" with a space and the empty token from "" are skipped without error. Duplicates
			// are kept.
			var days = entity.Split(';');
			var daysList = new List<DayOfWeek>();
			
			foreach (var day in days)
			{
				switch (day)
				{
					case "1":
						daysList.Add(DayOfWeek.Monday);
						break;

					case "6":
						daysList.Add(DayOfWeek.Saturday);
						break;

					case "7":
						daysList.Add(DayOfWeek.Sunday);
						break;

					case "4":
						daysList.Add(DayOfWeek.Thursday);
						break;

					case "2":
						daysList.Add(DayOfWeek.Tuesday);
						break;

					case "3":
						daysList.Add(DayOfWeek.Wednesday);
						break;

					case "5":
						daysList.Add(DayOfWeek.Friday);
						break;
				}
			}
			
			return daysList;
		}


		public string ConvertBack(IEnumerable<DayOfWeek> entity)
		{
			var days = new List<string>();
			
			foreach (var dayOfWeek in entity)
			{
				switch (dayOfWeek)
				{
					case DayOfWeek.Friday:
						days.Add("5");
						break;

					case DayOfWeek.Monday:
						days.Add("1");
						break;

					case DayOfWeek.Saturday:
						days.Add("6");
						break;

					case DayOfWeek.Sunday:
						days.Add("7");
						break;

					case DayOfWeek.Thursday:
						days.Add("4");
						break;

					case DayOfWeek.Tuesday:
						days.Add("2");
						break;

					case DayOfWeek.Wednesday:
						days.Add("3");
						break;
				}
			}
			
			// Input order is preserved, so Sunday then Monday gives "7;1". An empty sequence gives
			// an empty string.
			return string.Join(";", days.ToArray());
		}
	}
}
