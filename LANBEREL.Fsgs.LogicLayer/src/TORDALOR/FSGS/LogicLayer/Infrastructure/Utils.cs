/*
 * Small helpers: a new GUID as 32 lowercase hex digits without dashes, and a connection identifier
 * of the form Sample-Operator.<OKPO>.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure
{
    internal static class Utils
    {
        public static string GenerateNewUuid()
        {
            return Guid.NewGuid().ToString().Replace("-", "").ToLower();
        }

        public static string GetIdentificator(IConnection connection)
        {
            return string.Format("{0}.{1}", "Sample-Operator", connection.Okpo);
        }
    }
}
