/*
 * Implements the reglament service without contacting any server. Every subscriber is reported as
 * joined, and joining reports success without showing the reglament. Sharing is reported as not
 * allowed, and parameter changes are ignored.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.InfoServiceProxy.AbonentRegService;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public class EdoReglamentServiceDemo: IEdoReglamentService
    {
        public EdoReglamentServiceDemo()
        {
        }


        public bool IsJoinedToReglament(IConnection conection, X509Certificate2 cert)
        {
            return true;
        }

        public void JoinToReglament(IConnection connection, Action<string, Action<bool>> DisplayReglament, 
            Action<bool> ProcessJoinResult,
            X509Certificate2 cert)
        {
            // Success is reported synchronously before the method returns; the display callback is
            // not invoked.
            ProcessJoinResult(true);
        }


        public void ChangeParams(IConnection connection, ICompany company, bool isAllowShare)
        {

        }

        public bool IsAllowShare(IConnection connection)
        {
            return false;
        }
    }
}
