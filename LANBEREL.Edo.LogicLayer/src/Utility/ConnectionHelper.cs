/*
 * Returns the main KPP of a connection's company, and throws instead when an organization has none
 * filled in.
 */
using System;
using System.Windows;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;

namespace LANBEREL.Edo.LogicLayer.Utility
{
    static class ConnectionHelper
    {
        /// <summary>
        /// Возвращает КПП для статической инициализации.
        /// </summary>
        public static string GetKppWithCheck(this IConnection connection)
        {
            // Only organizations must have a main KPP; for any other taxpayer type, a missing
            // value is returned as it is.
            if (connection.Company.Codes.MainKpp.IsNullEmpty() && connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                    throw new Exception("Не заполнен основной КПП в дополнительных параметрах компании");
            }
            return  connection.Company.Codes.MainKpp;
        }
    }
}
