/*
 * Prints an exchange member from its source exchange using the given data bytes, a schema key and
 * a parameter catalog.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public interface IPrintDocumentService
    {
        void Print(IEdoExchangeMember document, IDocumentExchange sourceExchange, byte[] actualData, string schemaKey,
            IParamsCatalog<object> paramsCatalog);
    }
}
