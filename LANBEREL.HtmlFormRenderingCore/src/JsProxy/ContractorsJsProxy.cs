/*
 * Answers a JavaScript request for contractors without its own data source. It publishes a request
 * event through the shared Prism event aggregator, reads the list that subscribers put into the
 * event argument, and flattens each contractor into a ContractorsInfo serialized as a JSON array.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    internal class ContractorsJsProxy : IContractorsJsProxy
    {
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ContractorsJsProxy(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Получить всех контрагентов
        /// </summary>
        public string GetAllContractors()
        {
            var requestContractors = new RequestContractorsInfoEventArg();
            // Contractors is read right after Publish returns, so only subscribers that fill it
            // before Publish returns contribute to the result.
            _eventAggregator.GetEvent<RequestContractorsInfoEvent>().Publish(requestContractors);
            return GetContractorsJson(requestContractors.Contractors);
        }

        private string GetContractorsJson(IEnumerable<IContractorInfo> companyContractors)
        {
            // Fields are copied one by one, so a property added to IContractorInfo reaches
            // JavaScript only if it is also copied here.
            return JsonConvert.SerializeObject(companyContractors.Select(w => new ContractorsInfo
                {
                    INN = w.INN, KPP = w.KPP, FirstName = w.FirstName, LastName = w.LastName, MiddleName = w.MiddleName,
                    OrganizationName = w.OrganizationName, OKTMO = w.OKTMO, BIK = w.BIK, BankName = w.BankName,
                    OKPO = w.OKPO, KorrAccount = w.KorrAccount, Account = w.Account, PhoneNumbers = w.PhoneNumbers,
                    Email = w.Email, Index = w.Index, Region = w.Region, Area = w.Area, City = w.City,
                    InhabitedLocality = w.InhabitedLocality, Street = w.Street,
                    Home = w.Home, Housing = w.Housing, Apartment = w.Apartment
                }).ToList());
        }
    }
}
