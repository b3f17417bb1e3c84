using System;
using System.Linq;

using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Общий документооборот с ПФР
    /// </summary>
    internal class CommonPackageManager : PackageManager
    {
        private readonly IPfrDalFacade _dalFacade;

        public CommonPackageManager(ITransaction mainTransaction, IDocumentExchange docEx, IConnection connection, ICryptoService cryptoService, IPackageFactory packageFactory, IPfrDalFacade dalFacade)
            : base(mainTransaction, docEx, connection, cryptoService, packageFactory)
        {
            _dalFacade = dalFacade;
        }

        protected override PFRLetterKind GetLetterCategory(string responseExchangeID)
        {
            PFRLetterKind category = PFRLetterKind.None;
            if (String.IsNullOrEmpty(responseExchangeID))//это транзакция с документом Responded. Не нужно узнавать категорию письма следующим образом.
                return category;
            // The exchange being answered is looked up by its exchange ID.
            var exRequest = _dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam { ExchangeId = responseExchangeID }).FirstOrDefault();
            if (exRequest == null)//если документооборота, на который представляется ответ в нашей базе не существует, то это ситуация ошибочная, транспортная и здесь о ней не нужно сообщать
                return category;
            // The reply takes that exchange's category and is marked outbound. Both writes happen
            // only when an ID is given and that exchange is found. Otherwise None is returned and
            // the direction stays as it was.
            category = exRequest.GetLetterCategory();
            _documentExchange.SetLetterCategory(category);
            _documentExchange.Direction = LANBEREL.Infrastructure.DAL.Enums.Direction.Outgoing;
            return category;
        }
    }
}
