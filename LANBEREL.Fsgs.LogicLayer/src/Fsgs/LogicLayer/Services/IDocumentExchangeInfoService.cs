/*
 * Builds IDocumentInfo for an exchange, with or without checks. It also returns open actions, each
 * an Action that receives a string callback, for either a reporting entry or an exchange.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public interface IDocumentExchangeInfoService
    {
        IDocumentInfo GetInfoAbout(IDocumentExchange exchange);
        IDocumentInfo GetInfoWithCheck(IDocumentExchange exchange);

        Action<Action<string>> GetOpenAction(IReportingInformation repInfo);

        Action<Action<string>> GetOpenAction(IDocumentExchange exchange);
    }
}
