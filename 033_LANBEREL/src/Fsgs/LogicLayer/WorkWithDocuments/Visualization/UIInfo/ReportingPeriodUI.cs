using System;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    /// <summary>
    /// Reporting-period node of the form tree; it holds the settings service, the IDP value and the
    /// period factory it is constructed with, and it never accepts child elements.
    /// </summary>
    public sealed class ReportingPeriodUI : AbstractUIInfo<IMetaFormDics, Entities.IStatisticalReport>
    {
        private IFsgsSettingsService _settingsService;
        private IPeriodFactory _periodFactory;
        private LANBEREL.Fsgs.Repository.Enums.IDP _idp;

        public ReportingPeriodUI(IFsgsSettingsService settingsService, LANBEREL.Fsgs.Repository.Enums.IDP idp, IPeriodFactory periodFactory)
        {
            _settingsService = settingsService;
            _periodFactory = periodFactory;
            _idp = idp;
        }


        #region Implementation of IUiInfo

        /// <summary>
        /// Calling this always throws NotSupportedException, so callers must not pass children to
        /// this node.
        /// </summary>
        public override void AddChildren(System.Collections.Generic.IEnumerable<FrameworkElement> children)
        {
             throw new NotSupportedException();
        }

        #endregion
    }
}
