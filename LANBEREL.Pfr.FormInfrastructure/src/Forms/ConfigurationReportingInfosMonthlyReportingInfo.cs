using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [XmlRoot(ElementName = "MonthlyReportingInfo", Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ConfigurationReportingInfosMonthlyReportingInfo : BaseReportingInfo
    {
        private List<string> _periodCodes;

        public ConfigurationReportingInfosMonthlyReportingInfo()
        {
            _periodCodes = new List<string>();
            for (int i = 1; i <= 12; i++)
            {
                _periodCodes.Add(i.ToString("00"));
            }
        }


        public override List<string> PeriodCodes
        {
            get { return _periodCodes; }
        }

        public override bool HasReportingPeriod
        {
            get { return false; }
        }

        public override bool IsMonthlyReport
        {
            get { return true; }
        }
    }
}
