/*
 * The INN is fixed at construction, while Contractors and IsSuccess are settable, so a handler can
 * return the lookup result in the same object.
 */
using LANBEREL.InfoServiceProxy.InfoService;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Events.Args
{
    public class GetContractorsArg
    {
        public GetContractorsArg(string inn)
        {
            Inn = inn;
        }
        public string Inn { get; }

        public IEnumerable<EdoAbonentInfo> Contractors { get; set; }

        public bool IsSuccess { get; set; }
    }
}
