/*
 * Maps reporting period codes to delivery intervals, read once in the constructor from an XML
 * resource bundled with the application. Each Period element contributes its Code attribute as the
 * key and an interval parsed from its Periodicity attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Resources;
using System.Xml.Linq;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class ReportingPeriodInfoService
    {
        private const string _configPath = "pack://application:,,,/LANBEREL.Repository;component/Dictionaries/Common/ReportingPeriodsInfo.xml";

        private IDictionary<string, DeliveryIntervalInfo> _config;

        /// <summary>
        /// Сервис работы с периодами
        /// </summary>
        public ReportingPeriodInfoService()
        {
            var streamResInfo = Application.GetResourceStream(new Uri(_configPath));
            if (streamResInfo != null)
                using (Stream rs = streamResInfo.Stream)
                using (var textReader = new StreamReader(rs, Encoding.GetEncoding("windows-1251")))
                {
                    // The reader decodes the resource as windows-1251, and the document is then
                    // parsed from that text.
                    XDocument doc = XDocument.Load(textReader);
                    // Period elements are looked up in the root's default namespace, so they must
                    // share it.
                    XNamespace ns = doc.Root.GetDefaultNamespace();
                    _config = doc.Root.Elements(ns + "Period").Select(x =>
                    {
                        string periodicity = x.Attribute("Periodicity").Value;

                        // "month" plus a number gives Month with that number, and "quater" plus a
                        // number gives Quarter; exactly "year" gives Year with a null Index. For
                        // example, "month3" yields Month 3 and "quater2" yields Quarter 2. Any
                        // other value throws ArgumentException, and duplicate codes make
                        // ToDictionary throw.
                        if (periodicity.StartsWith("month"))
                            return new KeyValuePair<string, DeliveryIntervalInfo>(
                                x.Attribute("Code").Value,
                                new DeliveryIntervalInfo(ReportingDeliveryInterval.Month,
                                    int.Parse(periodicity.Substring(5))));

                        if (periodicity.StartsWith("quater"))
                            return new KeyValuePair<string, DeliveryIntervalInfo>
                                (
                                    x.Attribute("Code").Value,
                                    new DeliveryIntervalInfo(ReportingDeliveryInterval.Quarter,
                                        int.Parse(periodicity.Substring(6))));
                        if (periodicity == "year")
                            return new KeyValuePair<string, DeliveryIntervalInfo>(
                                x.Attribute("Code").Value,
                                new DeliveryIntervalInfo(ReportingDeliveryInterval.Year));
                        throw new ArgumentException();
                    }).ToDictionary(x => x.Key, x => x.Value);
                }
        }

        public DeliveryIntervalInfo GetDeliveryIntervalInfo(string code)
        {
            // Unknown codes yield null rather than an exception.
            if (_config.ContainsKey(code))
                return _config[code];

            return null;
        }
    }
}
