/*
 * Checks and performs joining the reglament for a connection and certificate, and reads or changes
 * the connection's share permission.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Crypto;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public interface IEdoReglamentService
    {
        /// <summary>Проверяет, присоединился ли абонент к регламенту</summary>
        /// <param name="connection">Collection connection</param>
        /// <param name="cert">Сертификат</param>
        bool IsJoinedToReglament(IConnection connection, X509Certificate2 cert);
        /// <summary>
        /// A callback-driven join. DisplayReglament receives a string and an Action&lt;bool&gt; to
        /// call back with a decision, and ProcessJoinResult receives the bool result.
        /// </summary>
        void JoinToReglament(IConnection connection, Action<string, Action<bool>> DisplayReglament, Action<bool> ProcessJoinResult, X509Certificate2 cert);
        bool IsAllowShare(IConnection connection);
        void ChangeParams(IConnection connection, ICompany company, bool isAllowShare);
    }
}
