/*
 * Picks which CSP update check to request from the crypto providers in use. If all are the OS CSP,
 * it requests the Rscp check. If all are CryptoPro or VipNet, in any mix, it requests the
 * CryptoPro check. Any other mix requests nothing.
 */
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class UpdateCspServise : IUpdateCspServise
    {
        private ICheckNeedUpdateCsp _checkNeedUpdateCsp;
        
        public UpdateCspServise(ICheckNeedUpdateCsp checkNeedUpdateCsp)
        {
            _checkNeedUpdateCsp = checkNeedUpdateCsp;
        }
    
        public void ShowViewNeedUpdateCsp(IEnumerable<CryptoProvider> csps)
        {
            // An empty sequence satisfies All, so it triggers the Rscp check.
            if (csps.All(a => a == CryptoProvider.OSCsp))
            {
                _checkNeedUpdateCsp.CheckNeedUpdateCspRscpRequest();
            }
            else if (csps.All(a => a == CryptoProvider.CryptoPro || a == CryptoProvider.VipNet))
            {
                _checkNeedUpdateCsp.CheckNeedUpdateCspCryptoProRequest();
            }
        }
    }
}
