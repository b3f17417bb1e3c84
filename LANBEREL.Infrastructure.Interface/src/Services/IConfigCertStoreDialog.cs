using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IConfigCertStoreDialog 
    {
        #region Public methods

        /// <summary>
        /// Dialog configuration that takes a callback for the chosen certificate through
        /// ContinueWith, then finishes with Done, and both calls return object.
        /// </summary>
        object ContinueWith(Action<X509Certificate2> continueWith);
        object Done();

        #endregion
    }
}
