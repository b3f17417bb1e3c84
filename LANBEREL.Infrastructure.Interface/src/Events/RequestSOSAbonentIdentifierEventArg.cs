using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос идентификатора абонента спецоператора для организации; обработчик заполняет
    /// AbonentIdentifier, без обработчика он остается null.
    /// </summary>
    public class RequestSOSAbonentIdentifierEventArg
    {
        public RequestSOSAbonentIdentifierEventArg(ICompany company)
        {
            Company = company;
        }

        /// <summary>
        /// Организация, для которой запрашивается идентификатор
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// Идентификатор абонента
        /// </summary>
        public string AbonentIdentifier { get; set; }
    }
}
