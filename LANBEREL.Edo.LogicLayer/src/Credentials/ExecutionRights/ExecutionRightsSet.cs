/*
 * Builds reusable access-check policies as delegates: ConnectionModeIsFull captures the connection
 * and callback and checks them each time the returned function runs, not when it is created.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights
{
    /// <summary>
    /// Набор приватных политик для проверки прав доступа. Объекты данного типа могут переиспользоваться
    /// </summary>
    public class ExecutionRightsSet : IExecutionRightsSet
    {
        private IEdoSettingsService _settingsService;

        public ExecutionRightsSet(IEdoSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public Func<bool> ConnectionModeIsFull(IConnection conn, Action<string> showNotification = null)
        {
            return () =>
            {
                // Passes when the connection mode is Full or the boolean setting
                // "Edo:IgnoreEdoGreed" is true, and the setting is read again on every call.
                if (conn.Mode == ConnectionWorkMode.Full || _settingsService.GetSetting<bool>("Edo:IgnoreEdoGreed"))
                {
                    return true;
                }
                // The callback is optional, and without it a denied check just returns false.
                if (showNotification.IsNotNull())
                {
                    // The message chosen depends on CommonUtil.IsOurCert applied to the company's
                    // CEO certificate.
                    string errorKind = CommonUtil.IsOurCert(conn.Company.CeoCertificate)
                        ? Text.ErrConnectionIsLimited_Internal
                        : Text.ErrConnectionIsLimited_External;
                    showNotification(errorKind);
                }
                return false;
            };
        }
    }
}
