using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Главный документ пакета — первый документ, для типа и версии которого есть визуальная
    /// форма; null, если такого документа нет.
    /// </summary>
    public class PFRExchangeMainDocumentSeeker : IPFRExchangeMainDocumentSeeker
    {
        public IDocument GetMainDocument(IDocumentExchange exchange, IPfrFormInfoRepository formRepository)
        {
            var forms = formRepository.GetAll().ToList();
            return exchange.Transactions
                       .SelectMany(t => t.Documents)
                       .FirstOrDefault(d => forms.Any(f => f.DocumentType == d.DocumentType && f.Version == d.Version));
        }
    }
}
