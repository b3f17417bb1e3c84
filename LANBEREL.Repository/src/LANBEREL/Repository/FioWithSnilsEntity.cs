using System.Linq;

namespace LANBEREL.Repository
{
    /// <summary>
    /// Surname, first name, patronymic and insurance number (СНИЛС) of a worker, filled part by
    /// part.
    /// </summary>
    public class FioWithSnilsEntity : IBaseFioEntity
    {
        public string Фамилия { get; set; }

        public string Имя { get; set; }

        public string Отчество { get; set; }

        public string СНИЛС { get; set; }

        /// <summary>
        /// The given name parts joined by spaces, followed by the insurance number when there is one.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { Фамилия, Имя, Отчество, СНИЛС }.Where(p => !string.IsNullOrEmpty(p)));
        }
    }
}
