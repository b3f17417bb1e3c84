/*
 * Shows a view telling the user that the listed crypto providers need updating.
 */
using System.Collections.Generic;
using TORDALOR.Crypto;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IUpdateCspServise
    {
        void ShowViewNeedUpdateCsp(IEnumerable<CryptoProvider> csps);
    }
}
