/*
 * Holds one typed string attribute of a document exchange as a plain settable pair.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Entities
{

    internal class ExchangeAttributeEntity : IDocumentExchangeAttribute
    {
        public AttributeType Type { get; set; }
        public string Value { get; set; }
    }
}
