/*
 * Keys for the options dictionary that IDocExFactory.GetDocExchangeCreator accepts when it creates
 * an exchange.
 */
namespace LANBEREL.Edo.LogicLayer.Enums
{
    public enum ExchangeCreateParam
    {
        IsOutput = 0,
        IsClosingDocTransactionNeeded = 1,
    }
}
