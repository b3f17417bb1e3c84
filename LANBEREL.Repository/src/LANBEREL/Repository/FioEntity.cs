using System;
using System.Linq;

namespace LANBEREL.Repository
{
    /// <summary>
    /// Surname, first name and patronymic of a person, given apart or as one "Фамилия Имя Отчество"
    /// string.
    /// </summary>
    public class FioEntity : IBaseFioEntity
    {
        public FioEntity(string фамилия, string имя, string отчество)
        {
            Фамилия = фамилия;
            Имя = имя;
            Отчество = отчество;
        }

        /// <summary>
        /// The first word is the surname, the second the first name, the rest the patronymic.
        /// </summary>
        public FioEntity(string fio)
        {
            var parts = (fio ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Фамилия = parts.ElementAtOrDefault(0);
            Имя = parts.ElementAtOrDefault(1);
            Отчество = parts.Length > 2 ? string.Join(" ", parts.Skip(2)) : null;
        }

        public string Фамилия { get; private set; }

        public string Имя { get; private set; }

        public string Отчество { get; private set; }

        /// <summary>
        /// The given parts joined by spaces.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { Фамилия, Имя, Отчество }.Where(p => !string.IsNullOrEmpty(p)));
        }
    }
}
