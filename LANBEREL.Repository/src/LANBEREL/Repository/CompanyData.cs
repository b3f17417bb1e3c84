using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Repository
{
    /// <summary>
    /// Данные об организации, полученные от сервиса (CRM, ЕГРЮЛ, заявление). Списки номеров
    /// создаются пустыми, так что в них можно сразу добавлять.
    /// </summary>
    public class CompanyData
    {
        public CompanyData()
        {
            PfrRegNumbers = new List<string>();
            PribevioRegNumbers = new List<string>();
            OKPOs = new List<string>();
        }

        /// <summary>
        /// Идентификатор абонента в налоговой
        /// </summary>
        public string TaxIdentifier { get; set; }

        public TaxpayerTypeEnum TaxpayerType { get; set; }

        public string Ogrn { get; set; }

        public string OrgFullName { get; set; }

        public string OrgShortName { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        /// <summary>
        /// Регистрационные номера в ПФР
        /// </summary>
        public List<string> PfrRegNumbers { get; set; }

        /// <summary>
        /// Регистрационные номера в ФСС
        /// </summary>
        public List<string> PribevioRegNumbers { get; set; }

        /// <summary>
        /// Коды ОКПО
        /// </summary>
        public List<string> OKPOs { get; set; }

        /// <summary>
        /// Направления в налоговые
        /// </summary>
        public List<RouteInfo> TaxRoutes { get; set; }

        public AddressInfo Address { get; set; }

        /// <summary>
        /// Есть ли данные о подключении: направления в налоговые или регистрационные номера в ПФР и ФСС.
        /// </summary>
        public bool HasConnectionData
        {
            get
            {
                return (TaxRoutes != null && TaxRoutes.Count > 0)
                    || (PfrRegNumbers != null && PfrRegNumbers.Count > 0)
                    || (PribevioRegNumbers != null && PribevioRegNumbers.Count > 0);
            }
        }
    }
}
