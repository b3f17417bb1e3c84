/*
 * Factory contract; Create supplies an ISendDocumentsBuilder that starts a send chain.
 */
namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    public interface ISendDocumentsBuilderFactory
    {
        ISendDocumentsBuilder Create();
    }
}
