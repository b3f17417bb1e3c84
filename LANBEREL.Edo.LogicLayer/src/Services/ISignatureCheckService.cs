/*
 * Returns a bool verdict for a signature against an exchange member.
 */
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public interface ISignatureCheckService 
    {
        bool Check(ISignature signature, IEdoExchangeMember document);
    }
}
